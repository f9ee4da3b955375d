/*
 * A menu button that sets the payload and an event name for its leaderboard type, then either
 * opens the speed leaderboard or starts a sign-in before the base touch handling runs.
 */
using UnityEngine;

public class GameServiceLeaderboards : MenuButtonSWRVE
{
	
	public enum LeaderboardsType
	{
		SPEED,
		SCORE
	}
	
	public LeaderboardsType type = LeaderboardsType.SCORE; 
	
	
	public override void OnTouch()
	{
		pure_payload = PayloadsAssembler.From_Params(PayloadsType.CURRENT_LEVEL);
		
		Debug.Log("Show Leaderboard");
		
		// Each type sends its own event name. SCORE only authenticates and never opens a board.
		if(type == LeaderboardsType.SCORE)
		{
			SWRVE_NamedEvent = "leaderboards.score";
			
			if(!SingletonBehaviour<GameServiceMgr>.instance.authenticating)
				SingletonBehaviour<GameServiceMgr>.instance.Authenticate();
			
		}
		else if(type == LeaderboardsType.SPEED)
		{
			SWRVE_NamedEvent = "leaderboards.speed";
			
			// The speed board opens only when the player is already signed in. Otherwise a sign-in
			// starts, unless one is running, and the player has to touch again to see the board.
			if(PlayGameServices.isSignedIn())
				PlayGameServices.showLeaderboard(PluginsConfiguration.gpgLeaderboards[LeaderboardsType.SPEED], GPGLeaderboardTimeScope.AllTime);
			else
			{
				if(!SingletonBehaviour<GameServiceMgr>.instance.authenticating)
					SingletonBehaviour<GameServiceMgr>.instance.Authenticate();
			}
				
		}
		
		base.OnTouch();
	}
	
}
