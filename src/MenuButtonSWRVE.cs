using System.Collections.Generic;

/// <summary>
/// A button that reports its named event, when set, with its payload and extra value.
/// </summary>
public class MenuButtonSWRVE : MenuButton
{
	public string SWRVE_NamedEvent;
	public string extraValue;
	public Dictionary<string, string> pure_payload;

	public override void OnTouch()
	{
		if (string.IsNullOrEmpty(SWRVE_NamedEvent))
			return;

		Dictionary<string, string> payload = pure_payload == null ? new Dictionary<string, string>() : new Dictionary<string, string>(pure_payload);
		if (!string.IsNullOrEmpty(extraValue))
			payload["extra"] = extraValue;

		SingletonBehaviour<SWRVE_EventsManager>.instance.NamedEvent(SWRVE_NamedEvent, payload);
	}
}
