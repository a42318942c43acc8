/*
 * Rolls whether a parent is sick, stores the result in GameManager.isParentSick, and returns a
 * route string that combines the class with the outcome.
 */
using UnityEngine;

public class Dice_ParentSick : MonoBehaviour
{
    public string DiceCheck(ClassHier charClass) {
        int localChance = GameManager.Instance.randomChance;
        // Forcing 99 means a parent falls sick only when shockChance is above 99.
        if (TestManager.Instance.turnOffParentsSick) {
            localChance = 99;
        }

        string route = "richOther";
        
        if (charClass == ClassHier.Rich) {
            // Example: randomChance 12 and shockChance 30 give 12 < 30, so the parent is sick.
            if (localChance < Settings.Instance.shockChance) {
                route = "richHealth";
                GameManager.Instance.isParentSick = true;
            } else {
                route = "richOther";
                GameManager.Instance.isParentSick = false;
            }
        } else {
            if (localChance < Settings.Instance.shockChance) {
                route = "poorHealth";
                GameManager.Instance.isParentSick = true;
            } else {
                route = "poorOther";
                GameManager.Instance.isParentSick = false;
            }
        }

        return route;
    }
}
