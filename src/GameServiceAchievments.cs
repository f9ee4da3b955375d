/*
 * A menu button that sets its event payload and name and asks GameServiceMgr to sign in unless a
 * sign-in is already running. While menu camera 11 is showing, it also reports every earned
 * achievement once.
 */
using UnityEngine;

public class GameServiceAchievments : MenuButtonSWRVE {
	
	bool done;
	
	public override void OnTouch()
	{
		Debug.Log("Show Achievments");
		
		pure_payload = PayloadsAssembler.From_Params(PayloadsType.CURRENT_LEVEL);
		SWRVE_NamedEvent = "achievements";
		
		if(!SingletonBehaviour<GameServiceMgr>.instance.authenticating)
			SingletonBehaviour<GameServiceMgr>.instance.Authenticate();
		
		base.OnTouch();
	}
	

	void Update()
	{
		// Indexes run from 0 to 21 inclusive, so ListOfAchievements needs at least 22 entries.
		// done is set at the last index, so the unlocks are sent in one frame only.
		if(SingletonBehaviour<MainMenuCameraManager>.instance.current_MenuCamera_id == 11 && !done)
			for(int index = 0; index <= 21 ;index ++)
			{
				if(Achievements.ListOfAchievements [index].have)
					PlayGameServices.unlockAchievement(Achievements.ListOfAchievements [index].GoogleHash,true);
				
				if(index == 21)
					done = true;
			}
	
	}
}
