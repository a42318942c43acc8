/*
 * Sets the family's appearance for the second job stage from the outcome string of
 * ChanceManager.Instance.job2Check. ChangeFam returns early when there is no ChangePerson on the
 * object. Otherwise the character's class picks the rich or the poor switch, and the matched
 * outcome passes one SO_Person to ChangePerson.SetupFamilyAppearance. An outcome whose prefix does
 * not match the class, or any unlisted string, matches no case, and no appearance is set.
 */
using UnityEngine;

public class Fam_Job2Check : MonoBehaviour
{
    /// <summary>
    /// Both classes use these; only the prefix of the outcome string differs between the rich and
    /// poor white-collar cases.
    /// </summary>
    [Header("White Collar")]
    public SO_Person whitecollar_suc;
    public SO_Person whitecollar_fail;

    /// <summary>
    /// Rich own-business and service outcomes each have a success set and a failure set.
    /// </summary>
    [Header("Rich")]
    //rich
    public SO_Person rich_kids;

    public SO_Person rich_ownbusiness_suc;
    public SO_Person rich_ownbusiness_fail;

    public SO_Person rich_service_suc;
    public SO_Person rich_service_fail;

    public SO_Person rich_app;

    /// <summary>
    /// Poor jobs other than white collar have one set each, because their outcomes carry no success
    /// or failure.
    /// </summary>
    [Header("Poor")]
    //poor
    public SO_Person poor_kids;
    public SO_Person poor_ownbusiness;
    public SO_Person poor_service;
    public SO_Person poor_app;

    public void ChangeFam(CharacterInfo thisCharInfo)
    {

        ChangePerson thisChangePerson = GetComponent<ChangePerson>();
        if (thisChangePerson == null)
        {
            return;
        }

        string diceResult = ChanceManager.Instance.job2Check.DiceCheck(thisCharInfo);

        // Any class other than Rich takes the poor switch, which only knows strings starting with
        // "poor".
        if(thisCharInfo.charClass == ClassHier.Rich)
        {
            switch (diceResult)
            {
                case "richChildren":
                    thisChangePerson.SetupFamilyAppearance(thisCharInfo, rich_kids);
                    break;

                case "richWhiteCollarSuccess":
                    thisChangePerson.SetupFamilyAppearance(thisCharInfo, whitecollar_suc);
                    break;

                case "richWhiteCollarFail":
                    thisChangePerson.SetupFamilyAppearance(thisCharInfo, whitecollar_fail);
                    break;

                case "richOwnBusinessSuccess":
                    thisChangePerson.SetupFamilyAppearance(thisCharInfo, rich_ownbusiness_suc);
                    break;

                case "richOwnBusinessFail":
                    thisChangePerson.SetupFamilyAppearance(thisCharInfo, rich_ownbusiness_fail);
                    break;

                case "richServiceJobSuccess":
                    thisChangePerson.SetupFamilyAppearance(thisCharInfo, rich_service_suc);
                    break;

                case "richServiceJobFail":
                    thisChangePerson.SetupFamilyAppearance(thisCharInfo, rich_service_fail);
                    break;

                case "richApp":
                    thisChangePerson.SetupFamilyAppearance(thisCharInfo, rich_app);
                    break;

            }

        }
        else
        {
            switch (diceResult)
            {
                case "poorChildren":
                    thisChangePerson.SetupFamilyAppearance(thisCharInfo, poor_kids);
                    break;

                case "poorWhiteCollarSuccess":
                    thisChangePerson.SetupFamilyAppearance(thisCharInfo, whitecollar_suc);
                    break;

                case "poorWhiteCollarFail":
                    thisChangePerson.SetupFamilyAppearance(thisCharInfo, whitecollar_fail);
                    break;

                case "poorOwnBusiness":
                    thisChangePerson.SetupFamilyAppearance(thisCharInfo, poor_ownbusiness);
                    break;

                case "poorService":
                    thisChangePerson.SetupFamilyAppearance(thisCharInfo, poor_service);
                    break;

                case "poorApp":
                    thisChangePerson.SetupFamilyAppearance(thisCharInfo, poor_app);
                    break;

            }
        }
    }
}
