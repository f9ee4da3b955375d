/*
 * Rating panel controller: star buttons set starsGiven through the static Instance and call
 * assignStarTextures, and touching this button records that the game was rated, opening the store
 * page for four or more stars.
 */
using UnityEngine;

public class submitRatings : MenuButtonSWRVE
{
    public bool isHideBtn;
    public GameObject[] starsTextures;
    public Texture2D blackStarTexture;
    public Texture2D yellowStarTexture;

    string urlForGame=string.Empty;
    [HideInInspector]
    public int starsGiven =0;
    public static submitRatings Instance;

    void Awake()
    {
        Instance = this;
        // Writes the stored value back, so the key exists with 0 when it was never set.
        PlayerPrefs.SetInt("isRatedGame", PlayerPrefs.GetInt("isRatedGame", 0));
    }

    public override void OnTouch()
    {
        urlForGame = "https://play.google.com/store/apps/details?id=com.belbetro.freeriders";
        if (isHideBtn)
        {
            Application.LoadLevel(LevelsManager.MainMenuName);
        }
        else
        {
            if (starsGiven >= 4)
            {
                PlayerPrefs.SetInt("isRatedGame", 1);
                Application.OpenURL(urlForGame);
                // The event name is chosen before base.OnTouch is called.
                SWRVE_NamedEvent = "SubmittedFeedBack";
            }
            else
            {
                PlayerPrefs.SetInt("isRatedGame", 1);
               SWRVE_NamedEvent = "ui.gameplay.Rated3StarsOrLess";
            }
            
            base.OnTouch();
        }
    }

    public void assignStarTextures()
    {
        for (int i = 0; i < starsGiven; i++)
        {
            starsTextures[i].GetComponent<Renderer>().material.mainTexture = yellowStarTexture;
        }
        // With starsGiven 3 and five star objects, indexes 0 to 2 turn yellow and 3 to 4 turn
        // black; at 5 or more, only the yellow pass runs.
        if (starsGiven < 5)
        {
            for (int i = starsGiven; i < starsTextures.Length; i++)
            {
                starsTextures[i].GetComponent<Renderer>().material.mainTexture = blackStarTexture;
            }
        }
    }
}
