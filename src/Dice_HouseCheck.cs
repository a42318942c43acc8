/*
 * Maps GameManager.Instance.randomChance to a housing outcome for a class, using thresholds from
 * Settings, and returns "regular" when no band matches; repeated calls with the same values return
 * the same outcome.
 */
using UnityEngine;

public class Dice_HouseCheck : MonoBehaviour
{
    public string DiceCheck(ClassHier charClass)
    {
        string diceResult = "regular";

        if (charClass == ClassHier.Rich)
        {
            if (GameManager.Instance.randomChance < Settings.Instance.houseRichReg)
            {
                diceResult = "moreRich";
            }
        }
        else
        {
            // Poor bands are half-open and read in order, so a later matching band would overwrite
            // an earlier one. With thresholds 10, 30, 50 and 70, a roll of 35 gives "overcrowded",
            // while a roll of 5 or 75 stays "regular".
            if (GameManager.Instance.randomChance >= Settings.Instance.housePoorReg && GameManager.Instance.randomChance < Settings.Instance.housePoorMould)
            {
                diceResult = "mould";
            }

            if (GameManager.Instance.randomChance >= Settings.Instance.housePoorMould && GameManager.Instance.randomChance < Settings.Instance.housePoorCrowd)
            {
                diceResult = "overcrowded";
            }

            if (GameManager.Instance.randomChance >= Settings.Instance.housePoorCrowd && GameManager.Instance.randomChance < Settings.Instance.housePoorHeat)
            {
                diceResult = "heating";
            }
        }

        return diceResult;
    }
}
