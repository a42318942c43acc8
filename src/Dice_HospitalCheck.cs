using UnityEngine;

public class Dice_HospitalCheck : MonoBehaviour
{
    public string DiceCheck(ClassHier isRich)
    {
        string diceResult = "regular";

        if (isRich == ClassHier.Rich)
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
