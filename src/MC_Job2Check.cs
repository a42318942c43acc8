/*
 * Sets the main character's sprites for the second job stage from the outcome string of
 * ChanceManager.Instance.job2Check. ChangeMC returns early when there is no ChangePlayer on the
 * object. Otherwise the character's class picks the rich or the poor switch, and the matched
 * outcome passes one SO_MC_Sprites set to ChangePlayer.SetupPlayerAppearance. It handles the same
 * outcome strings as Fam_Job2Check and Bg_Job2Check, case for case.
 */
using UnityEngine;

public class MC_Job2Check : MonoBehaviour
{
    /// <summary>
    /// Both classes share these; the outcome string, not the class, chooses between the success set
    /// and the failure set.
    /// </summary>
    [Header("White Collar")]
    public SO_MC_Sprites whitecollar_suc;
    public SO_MC_Sprites whitecollar_fail;

    [Header("Rich")]
    public SO_MC_Sprites rich_kids;

    /// <summary>
    /// Rich own-business and service each split into a success set and a failure set.
    /// </summary>
    public SO_MC_Sprites rich_ownbusiness_suc;
    public SO_MC_Sprites rich_ownbusiness_fail;

    public SO_MC_Sprites rich_service_suc;
    public SO_MC_Sprites rich_service_fail;

    public SO_MC_Sprites rich_app;

    /// <summary>
    /// Poor jobs other than white collar have one set each, since their outcomes have no success
    /// roll.
    /// </summary>
    [Header("Poor")]
    public SO_MC_Sprites poor_kids;
    public SO_MC_Sprites poor_ownbusiness;
    public SO_MC_Sprites poor_service;
    public SO_MC_Sprites poor_app;


    public void ChangeMC(CharacterInfo thisCharInfo)
    {
        ChangePlayer thisChangePlayer = GetComponent<ChangePlayer>();
        if (thisChangePlayer == null)
        {
            return;
        }

        string diceResult = ChanceManager.Instance.job2Check.DiceCheck(thisCharInfo);

        // Any class other than Rich goes to the poor switch; a "rich" string there matches
        // nothing, and no sprites are set.
        if (thisCharInfo.charClass == ClassHier.Rich)
        {
            switch (diceResult)
            {
                case "richChildren":
                    thisChangePlayer.SetupPlayerAppearance(thisCharInfo, rich_kids);
                    break;

                case "richWhiteCollarSuccess":
                    thisChangePlayer.SetupPlayerAppearance(thisCharInfo, whitecollar_suc);
                    break;

                case "richWhiteCollarFail":
                    thisChangePlayer.SetupPlayerAppearance(thisCharInfo, whitecollar_fail);
                    break;

                case "richOwnBusinessSuccess":
                    thisChangePlayer.SetupPlayerAppearance(thisCharInfo, rich_ownbusiness_suc);
                    break;

                case "richOwnBusinessFail":
                    thisChangePlayer.SetupPlayerAppearance(thisCharInfo, rich_ownbusiness_fail);
                    break;

                case "richServiceJobSuccess":
                    thisChangePlayer.SetupPlayerAppearance(thisCharInfo, rich_service_suc);
                    break;

                case "richServiceJobFail":
                    thisChangePlayer.SetupPlayerAppearance(thisCharInfo, rich_service_fail);
                    break;

                case "richApp":
                    thisChangePlayer.SetupPlayerAppearance(thisCharInfo, rich_app);
                    break;

            }

        }
        else
        {
            switch (diceResult)
            {
                case "poorChildren":
                    thisChangePlayer.SetupPlayerAppearance(thisCharInfo, poor_kids);
                    break;

                case "poorWhiteCollarSuccess":
                    thisChangePlayer.SetupPlayerAppearance(thisCharInfo, whitecollar_suc);
                    break;

                case "poorWhiteCollarFail":
                    thisChangePlayer.SetupPlayerAppearance(thisCharInfo, whitecollar_fail);
                    break;

                case "poorOwnBusiness":
                    thisChangePlayer.SetupPlayerAppearance(thisCharInfo, poor_ownbusiness);
                    break;

                case "poorService":
                    thisChangePlayer.SetupPlayerAppearance(thisCharInfo, poor_service);
                    break;

                case "poorApp":
                    thisChangePlayer.SetupPlayerAppearance(thisCharInfo, poor_app);
                    break;

            }
        }
    }
}
