namespace FenveRia
{
	public static class Keys
	{
		/// <summary>
		/// Adds health packs and saves them.
		/// </summary>
		public static void Buy(int value)
		{
			GameSettings.health += value;
			GameSettings.Save();
		}
	}
}
