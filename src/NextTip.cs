using UnityEngine;

public class NextTip : MenuButtonSWRVE
{
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

    public override void OnTouch()
    {
        TipsList.instance.next();
        // Screens are reported 1-based.
        extraValue = "screen_" + (TipsList.instance.current + 1); 
        base.OnTouch();
    }
}
