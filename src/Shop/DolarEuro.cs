/*
 * Holds one price in dollars and euros. Each is formatted with two decimals, using the current
 * culture's separator, followed by the currency label from GameSettings.
 */
using UnityEngine;


namespace Shop
{
	public class DolarEuro
	{
		public double euro_d;
		public double dolar_d;
		
		
		public DolarEuro(double _dolar,double _euro)
		{
			dolar_d = _dolar;
			euro_d = _euro;
		}
		
		public string dolar{get{return dolar_d.ToString("F2") + GameSettings.DolarString;}}
		public string euro{get{return euro_d.ToString("F2") + GameSettings.EuroString;}}
	}
}
