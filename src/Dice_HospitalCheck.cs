/*
 * Rolls whether a character falls sick: a shared random value below the class's sickness threshold
 * in Settings gives "firstSick", and anything else gives "regular".
 */
using UnityEngine;

public class Dice_HospitalCheck : MonoBehaviour
{
    public string DiceCheck(ClassHier charClass)
    {
        string diceResult = "regular";

        // The comparison is strict: with richSick at 20, a randomChance of 19 is sick and 20 is
        // not; poor characters use poorSick the same way.
        if (charClass == ClassHier.Rich)
        {
            //firstSickness
            if (GameManager.Instance.randomChance < Settings.Instance.richSick)
            {
                diceResult = "firstSick";
            }
            else
            {
                diceResult = "regular";
            }
        }
        else
        {
            if (GameManager.Instance.randomChance < Settings.Instance.poorSick)
            {
                diceResult = "firstSick";
            }
            else
            {
                diceResult = "regular";
            }
        }

        return diceResult;
    }
}
