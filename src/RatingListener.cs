using UnityEngine;
using FenveRia;

public class RatingListener : Hard_Menu_Event_Listener 
{
	public bool Show = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
    public override void OnUpdate()
    {
        // Show true means visible while health remains. Show false means visible only once health
        // is used up.
        if (GameSettings.health > 0)
        {
            this.gameObject.SetActive(Show);
        }
        else
        {
            this.gameObject.SetActive(!Show);
        }
    }
}
