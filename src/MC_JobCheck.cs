/*
 * Applies the same job-to-appearance mapping as Fam_JobCheck, but for the main character. It
 * reruns Dice_JobCheck on the shared roll and hands the SO_MC_Sprites asset for the returned path
 * to the ChangePlayer component on this object.
 */
using UnityEngine;

public class MC_JobCheck : MonoBehaviour
{
    [Header("Rich")]
    public SO_MC_Sprites rich_whitecollar;
    public SO_MC_Sprites rich_whitecollar_poc;
    public SO_MC_Sprites rich_ownbiz;
    public SO_MC_Sprites rich_service;
    public SO_MC_Sprites rich_app;

    [Header("Poor")]
    public SO_MC_Sprites poor_whitecollar;
    public SO_MC_Sprites poor_ownbiz;
    public SO_MC_Sprites poor_service;
    public SO_MC_Sprites poor_app;

    public void ChangeMC(CharacterInfo thisCharInfo) 
    {
        ChangePlayer changePlayer = GetComponent<ChangePlayer>();
        if (changePlayer == null) {
            return;
        }
        // The result depends only on randomChance, the CharacterInfo fields and the sick-parent
        // state. While those are unchanged, it repeats the outcome that CreateBranchingPaths
        // stored in Yarn.
        string path = ChanceManager.Instance.jobCheck.DiceCheck(thisCharInfo);
        if (path != null) 
        {
            switch (path) 
            {
                case "richWhiteCollar":
                    changePlayer.SetupPlayerAppearance(thisCharInfo, rich_whitecollar);
                    // The alternate sprites are applied over the default ones only when assigned
                    // and when the character is not a light-skinned male or is non-binary. If
                    // rich_whitecollar_poc is left empty, the default stays.
                    if (rich_whitecollar_poc != null && 
                        (thisCharInfo.charSkin != Skintone.Light || thisCharInfo.charGender != Gender.Male || thisCharInfo.isNonBinary)) {
                        changePlayer.SetupPlayerAppearance(thisCharInfo, rich_whitecollar_poc);
                    }
                    break;
                case "richOwnBusiness":
                    changePlayer.SetupPlayerAppearance(thisCharInfo, rich_ownbiz);
                    break;
                case "richService":
                    changePlayer.SetupPlayerAppearance(thisCharInfo, rich_service);
                    break;
                case "richApp":
                    changePlayer.SetupPlayerAppearance(thisCharInfo, rich_app);
                    break;
                case "poorWhiteCollar":
                    changePlayer.SetupPlayerAppearance(thisCharInfo, poor_whitecollar);
                    break;
                case "poorOwnBusiness":
                    changePlayer.SetupPlayerAppearance(thisCharInfo, poor_ownbiz);
                    break;
                case "poorService":
                    changePlayer.SetupPlayerAppearance(thisCharInfo, poor_service);
                    break;
                case "poorApp":
                    changePlayer.SetupPlayerAppearance(thisCharInfo, poor_app);
                    break;
            }
        }  
    }
}
