/*
 * Grants a configured reward of cash or health, shows the amount in a text mesh and saves the
 * settings at once.
 */
using UnityEngine;
using FenveRia;

public class RewardGame : MonoBehaviour {

    public RewardType type;
    public TextMesh text;
    public int amount;


    void RewardPlayerWithCash()
    {
        text.text = DotString.Convert(amount);
        // A zero cash reward leaves the label blank; the hp variant below blanks it instead for an
        // amount of 1.
        if (amount == 0)
        {
            text.text = string.Empty;
        }
        GameSettings.Cash += amount;
        GameSettings.Save();
    }

    void RewardPlayerWithHp()
    {
        text.text = DotString.Convert(amount);
        if (amount == 1)
        {
            text.text = string.Empty;
        }
        GameSettings.health += amount;
        GameSettings.Save();
    }

    public void RewardPlayer()
    {
        switch (type)
        {
            case RewardType.CASH: RewardPlayerWithCash(); break;
            case RewardType.HP: RewardPlayerWithHp(); break;
        }
    }
}
