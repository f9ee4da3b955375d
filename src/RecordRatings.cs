/*
 * One star button of the rating panel: touching it stores its star count in submitRatings.Instance
 * and repaints the stars.
 */
using UnityEngine;

public class RecordRatings : MenuButton {
    public int StarsGiven=0;

    public override void OnTouch()
    {
        Debug.Log(" Stars are given ==> "+ StarsGiven);
        submitRatings.Instance.starsGiven = StarsGiven;
        submitRatings.Instance.assignStarTextures();
    }

}
