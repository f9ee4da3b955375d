/*
 * Reports one mystery box given as a currency_given analytics event through SWRVE_EventsManager.
 */
using System.Collections.Generic;

public class SWRVE_Currencies : SingletonBehaviour<SWRVE_Currencies>
{
	public void MysteryBox()
	{
		SingletonBehaviour<SWRVE_EventsManager>.instance.NamedEvent("currency_given",
			new Dictionary<string, string> { { "currency", "mystery_box" }, { "amount", "1" } });
	}
}
