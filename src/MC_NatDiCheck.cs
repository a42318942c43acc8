/*
 * Main-character counterpart of Fam_NatDiCheck. It reruns Dice_NatDiCheck on the shared roll,
 * which rewrites thisCharInfo.finalDisaster, and passes the matching SO_MC_Sprites asset to the
 * ChangePlayer component on this object.
 */
using UnityEngine;

public class MC_NatDiCheck : MonoBehaviour
{
    [Header("Rich")]
    public SO_MC_Sprites rich_flood;
    public SO_MC_Sprites rich_quake;
    public SO_MC_Sprites rich_pandemic;
    public SO_MC_Sprites rich_acc;

    [Header("Poor")]
    public SO_MC_Sprites poor_flood;
    public SO_MC_Sprites poor_quake;
    public SO_MC_Sprites poor_pandemic;
    public SO_MC_Sprites poor_acc;

    public void ChangeMC(CharacterInfo thisCharInfo) 
    {
        ChangePlayer changePlayer = GetComponent<ChangePlayer>();
        // With no ChangePlayer attached, the method returns before any roll is read or
        // finalDisaster written.
        if (changePlayer == null)
        {
            return;
        }
        string path = ChanceManager.Instance.natDiCheck.DiceCheck(thisCharInfo);
        if (path != null) 
        {
            // The case order here differs from Dice_NatDiCheck's band order but has no effect,
            // since each path string selects exactly one asset. An unmatched path leaves the
            // sprites as they are.
            switch (path) 
            {
                case "richFlood":
                    changePlayer.SetupPlayerAppearance(thisCharInfo, rich_flood);
                    break;
                case "richEarthquake":
                    changePlayer.SetupPlayerAppearance(thisCharInfo, rich_quake);
                    break;
                case "richPandemic":
                    changePlayer.SetupPlayerAppearance(thisCharInfo, rich_pandemic);
                    break;
                case "richAccident":
                    changePlayer.SetupPlayerAppearance(thisCharInfo, rich_acc);
                    break;
                case "poorFlood":
                    changePlayer.SetupPlayerAppearance(thisCharInfo, poor_flood);
                    break;
                case "poorEarthquake":
                    changePlayer.SetupPlayerAppearance(thisCharInfo, poor_quake);
                    break;
                case "poorPandemic":
                    changePlayer.SetupPlayerAppearance(thisCharInfo, poor_pandemic);
                    break;
                case "poorAccident":
                    changePlayer.SetupPlayerAppearance(thisCharInfo, poor_acc);
                    break;
            }
        }
    }
}
