using System.Collections.Generic;

public class LicensePlatesManager
{
	// Plates collected since they were last shown.
	public static List<LicensePlateEntity> NewLicensePlates = new List<LicensePlateEntity>();
}
