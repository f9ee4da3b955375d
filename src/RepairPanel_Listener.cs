/*
 * Shows or hides its object on each menu update, depending on whether the player has health left;
 * Show picks which of the two states means visible.
 */
using UnityEngine;
using FenveRia;

public class RepairPanel_Listener : Hard_Menu_Event_Listener {
    bool SaveMe;
    public bool Show = true;

    void Awake()
    {
        id = 1;
       
    }
    
    public override void OnUpdate()
    {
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
