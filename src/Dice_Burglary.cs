using UnityEngine;

public class Dice_Burglary : MonoBehaviour
{
    // puts a "dice check" behind the character dialogue when determining if a burglary
    // event happened in this character's house - should receive randomChance value from GM
    
    // route appropriate dialogue accordingly
    public string DiceCheck(ClassHier charClass) {
        int localChance = GameManager.Instance.randomChance;
        if (TestManager.Instance.turnOffBurglary) {
            // Forcing 99 means the burglary only happens if shockChance is above 99.
            localChance = 99;
        }

        string route = "richBurglary";
        
        if (charClass == ClassHier.Rich) {
            // Strict less-than: with shockChance 30, a roll of 29 is a burglary and 30 is not.
            if (localChance < Settings.Instance.shockChance) {
                route = "richBurglary";
                GameManager.Instance.isBurglared = true;
            } else {
                route = "richNoBurglary";
                GameManager.Instance.isBurglared = false;
            }
        } else {
            if (localChance < Settings.Instance.shockChance) {
                route = "poorBurglary";
                GameManager.Instance.isBurglared = true;
            } else {
                route = "poorNoBurglary";
                GameManager.Instance.isBurglared = false;
            }
        }

        return route;
    }
}
