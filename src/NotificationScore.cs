/*
 * Shows the cash earned for a new score, rounded to a whole number, when the object starts. Each
 * enable shows the record screen and hides the share screen.
 */
using UnityEngine;

public class NotificationScore : MonoBehaviour
{
    public TextMesh cash;
    public TextMesh freeCash;

    public GameObject Record_screen;
    public GameObject Share_screen;

	public void updateLeaderBoardsText()
	{
		cash.text = GameSettings.CashErnedForNewScore.ToString("F0");
	}

	void Start () {
		updateLeaderBoardsText();
	}
    void OnEnable()
    {
        Record_screen.SetActive(true);
        Share_screen.SetActive(false);
    }
}
