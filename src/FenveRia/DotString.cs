/*
 * Formats integers with dots between thousands groups and no decimals.
 */
using System.Globalization;

namespace FenveRia
{
	public static class DotString
	{
		/// <summary>
		/// Groups of three digits: 1000 gives "1.000".
		/// </summary>
		static readonly NumberFormatInfo dots = new NumberFormatInfo { NumberGroupSeparator = ".", NumberGroupSizes = new[] { 3 } };

		/// <summary>
		/// Thousands separated by dots: 1234567 gives "1.234.567".
		/// </summary>
		public static string Convert(int value)
		{
			return value.ToString("N0", dots);
		}
	}
}
