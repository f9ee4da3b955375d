/*
 * A menu button that opens one of two external pages in the browser, chosen by the area string set
 * on the object.
 */
using UnityEngine;

public class ChartButton : MenuButton {
	
	public string area;	//Privacy or More
	
    public override void OnTouch()
    {
        // Only the exact string "Privacy" picks the first page, and any other value opens the
        // store page.
        if(area == "Privacy")
        {
            Application.OpenURL("http://www.studio.example/Privacy-Policy/");
            
        }
        else
        {            
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        }
    }
}
