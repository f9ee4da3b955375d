/// <summary>
/// Objects that GuiManager wakes when a run begins.
/// </summary>
public interface IWakeUp
{
	void WakeUp();

	void Sleep();
}
