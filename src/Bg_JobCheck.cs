/*
 * Applies a character's background for the first job stage. It passes one of five SO_Backgrounds
 * sets to ChangeBg.SetupBgAppearance, chosen from the outcome string of
 * ChanceManager.Instance.jobCheck. Both a ChangeBg and a SpriteRenderer must be on the object, or
 * nothing happens. Rich and poor outcomes for the same job use the same set, except that a rich
 * white-collar outcome can switch to the alternative white-collar set.
 */
using UnityEngine;

public class Bg_JobCheck : MonoBehaviour
{
    public SO_Backgrounds bg_whitecollar;
    /// <summary>
    /// When this is left unassigned, rich white-collar characters keep bg_whitecollar.
    /// </summary>
    public SO_Backgrounds bg_whitecollar_poc;
    public SO_Backgrounds bg_ownbiz;
    public SO_Backgrounds bg_service;
    public SO_Backgrounds bg_app;


    


    [Header("Character Changes")]
    public MC_JobCheck mc_check;
    public Fam_JobCheck fam_check;

    public void ChangeBg(CharacterInfo thisCharInfo)
    {

        ChangeBg thisChangeBg = GetComponent<ChangeBg>();
        if (thisChangeBg == null)
        {
            return;
        }

        SpriteRenderer spriteRender = GetComponent<SpriteRenderer>();
        if (spriteRender == null)
        {
            return;
        }


        string diceResult = ChanceManager.Instance.jobCheck.DiceCheck(thisCharInfo);

        switch(diceResult)
        {
            case "richWhiteCollar":
                //white collar
                thisChangeBg.SetupBgAppearance(thisCharInfo, bg_whitecollar);

                // This set is applied after bg_whitecollar, so it replaces it. For example, a
                // light-skinned female, a dark-skinned male or any non-binary character gets this
                // set, while a light-skinned male who is not non-binary keeps the first.
                if (bg_whitecollar_poc != null)
                {
                    if (thisCharInfo.charSkin != Skintone.Light || thisCharInfo.charGender != Gender.Male || thisCharInfo.isNonBinary)
                    {
                        thisChangeBg.SetupBgAppearance(thisCharInfo, bg_whitecollar_poc);
                    }
                }

                break;

            case "richOwnBusiness":
                //own business
                thisChangeBg.SetupBgAppearance(thisCharInfo, bg_ownbiz);
                break;

            case "richService":
                //service job
                thisChangeBg.SetupBgAppearance(thisCharInfo, bg_service);
                break;

            case "richApp":
                //app economy
                thisChangeBg.SetupBgAppearance(thisCharInfo, bg_app);
                break;

            // Poor white-collar characters get bg_whitecollar only; the alternative set is checked
            // for rich outcomes alone.
            case "poorWhiteCollar":
                //white collar
                thisChangeBg.SetupBgAppearance(thisCharInfo, bg_whitecollar);
                break;

            case "poorOwnBusiness":
                //own business
                thisChangeBg.SetupBgAppearance(thisCharInfo, bg_ownbiz);
                break;

            case "poorService":
                //service job
                thisChangeBg.SetupBgAppearance(thisCharInfo, bg_service);
                break;
                
            case "poorApp":
                //app economy
                thisChangeBg.SetupBgAppearance(thisCharInfo, bg_app);
                break;

        }
    }
}
