/*
 * Sets the main character's look for the hospital stage: a "firstSick" outcome applies the sick
 * sprite set and adds the health-debt effect, while "regular" applies the normal set.
 */
using UnityEngine;

public class MC_HospitalCheck : MonoBehaviour
{
    public SO_MC_Sprites sprite_regular;
    public SO_MC_Sprites sprite_sick;


    public void ChangeMC(CharacterInfo thisCharInfo)
    {
        ChangePlayer thisChangePlayer = GetComponent<ChangePlayer>();
        if (thisChangePlayer == null)
        {
            return;
        }


        string diceResult = ChanceManager.Instance.hosCheck.DiceCheck(thisCharInfo.charClass);

        switch (diceResult)
        {
            case "regular":
                thisChangePlayer.SetupPlayerAppearance(thisCharInfo, sprite_regular);
                break;

            case "firstSick":
                thisChangePlayer.SetupPlayerAppearance(thisCharInfo, sprite_sick);
                // This runs once for each call that rolls "firstSick"; nothing here stops a
                // repeated call from adding it again.
                GameManager.Instance.AddHealthDebtEffect();
                break;

        }
    }
}
