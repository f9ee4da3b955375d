/// <summary>
/// A singleton component carrying the app version string in its field.
/// </summary>
public class GlobalProperties : SingletonBehaviour<GlobalProperties>
{
	public string AppVersion = "1.0";
}
