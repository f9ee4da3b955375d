/*
 * Touching this button spends one health point to respawn the player, reports the repair event and
 * resumes gameplay.
 */
using UnityEngine;
using FenveRia;

public class RepairByHealthPacks : MenuButton {
    public override void OnTouch()
    {
        PlayerManager.instance.Respawn();
        GameSettings.health--;
        SWRVE_EventsManager.instance.RepairAfterRoadblock();
        GuiManager.instance.ContinueGameplay();
    }
}
