/*
 * Dresses a family member for the job outcome. It reruns Dice_JobCheck on the shared roll, which
 * also rewrites thisCharInfo.job, and passes the SO_Person asset for the returned path to the
 * ChangePerson component on the same object.
 */
using UnityEngine;

public class Fam_JobCheck : MonoBehaviour
{
    [Header("Rich")]
    public SO_Person rich_whitecollar;
    public SO_Person rich_whitecollar_poc;
    public SO_Person rich_ownbiz;
    public SO_Person rich_service;
    public SO_Person rich_app;

    [Header("Poor")]
    public SO_Person poor_whitecollar;
    public SO_Person poor_ownbiz;
    public SO_Person poor_service;
    public SO_Person poor_app;

    public void ChangeFam(CharacterInfo thisCharInfo)
    {
        ChangePerson changePerson = GetComponent<ChangePerson>();
        if (changePerson == null) {
            return;
        }
        // This matches the branch chosen earlier in CreateBranchingPaths only while randomChance,
        // Settings and the sick-parent state are unchanged since then.
        string path = ChanceManager.Instance.jobCheck.DiceCheck(thisCharInfo);
        if (path != null) 
        {
            switch (path) 
            {
                case "richWhiteCollar":
                    changePerson.SetupFamilyAppearance(thisCharInfo, rich_whitecollar);
                    // The rich white-collar case applies the default asset first. It then makes a
                    // second call with rich_whitecollar_poc unless the character is a
                    // light-skinned male who is not non-binary.
                    if (thisCharInfo.charSkin != Skintone.Light || thisCharInfo.charGender != Gender.Male || thisCharInfo.isNonBinary) {
                        changePerson.SetupFamilyAppearance(thisCharInfo, rich_whitecollar_poc);
                    }
                    break;
                case "richOwnBusiness":
                    changePerson.SetupFamilyAppearance(thisCharInfo, rich_ownbiz);
                    break;
                case "richService":
                    changePerson.SetupFamilyAppearance(thisCharInfo, rich_service);
                    break;
                case "richApp":
                    changePerson.SetupFamilyAppearance(thisCharInfo, rich_app);
                    break;
                case "poorWhiteCollar":
                    changePerson.SetupFamilyAppearance(thisCharInfo, poor_whitecollar);
                    break;
                case "poorOwnBusiness":
                    changePerson.SetupFamilyAppearance(thisCharInfo, poor_ownbiz);
                    break;
                case "poorService":
                    changePerson.SetupFamilyAppearance(thisCharInfo, poor_service);
                    break;
                case "poorApp":
                    changePerson.SetupFamilyAppearance(thisCharInfo, poor_app);
                    break;
            }
        }      
    }
}
