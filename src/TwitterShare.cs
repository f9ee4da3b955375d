/*
 * A menu button that opens the Twitter compose page in the browser with a fixed message. The
 * message is URL-escaped so it survives as a query parameter.
 */
using UnityEngine;

public class TwitterShare : MenuButton {
	
	
	public override void OnTouch()
	{
		string tweetContent = WWW.EscapeURL("Hey I`ve just play Fast Outlaw and it was awesome. You should try it!!!");
		
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + tweetContent);
	    
	}
}
