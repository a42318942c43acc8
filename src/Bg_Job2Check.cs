/*
 * Picks a character's background for the second job stage from the outcome string of
 * ChanceManager.Instance.job2Check. ChangeBg needs both a ChangeBg and a SpriteRenderer on the
 * same object and returns early without either. The character's class selects which switch runs.
 * Children and app-economy outcomes pass a background set to SetupBgAppearance, and every other
 * outcome assigns one sprite to the renderer. Outcomes with the other class's prefix match no case
 * and change nothing.
 */
using UnityEngine;

public class Bg_Job2Check : MonoBehaviour
{
    /// <summary>
    /// Both the rich and the poor switch use these same four fields.
    /// </summary>
    [Header("Other")]
    public SO_Backgrounds bg_kids;
    public Sprite bg_whitecollar_suc;
    public Sprite bg_whitecollar_fail;
    public SO_Backgrounds bg_app;

    /// <summary>
    /// Rich own-business and service outcomes have separate success and failure sprites.
    /// </summary>
    [Header("Rich")]
    public Sprite bg_ownbusiness_rich_suc;
    public Sprite bg_ownbusiness_rich_fail;
    public Sprite bg_service_rich_suc;
    public Sprite bg_service_rich_fail;

    /// <summary>
    /// Poor own-business and service outcomes have a single sprite each, with no success or failure
    /// split.
    /// </summary>
    [Header("Poor")]
    public Sprite bg_ownbusiness_poor;
    public Sprite bg_service_poor;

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

        string diceResult = ChanceManager.Instance.job2Check.DiceCheck(thisCharInfo);

        // Any class other than Rich takes the poor switch.
        if(thisCharInfo.charClass == ClassHier.Rich)
        {
            switch (diceResult)
            {
                case "richChildren":
                    thisChangeBg.SetupBgAppearance(thisCharInfo, bg_kids);
                    break;

                // White-collar sprites are the same for both classes; only the outcome string
                // differs.
                case "richWhiteCollarSuccess":
                    spriteRender.sprite = bg_whitecollar_suc;
                    break;

                case "richWhiteCollarFail":
                    spriteRender.sprite = bg_whitecollar_fail;
                    break;

                case "richOwnBusinessSuccess":
                    spriteRender.sprite = bg_ownbusiness_rich_suc;
                    break;

                case "richOwnBusinessFail":
                    spriteRender.sprite = bg_ownbusiness_rich_fail;
                    break;

                case "richServiceJobSuccess":
                    spriteRender.sprite = bg_service_rich_suc;
                    break;

                case "richServiceJobFail":
                    spriteRender.sprite = bg_service_rich_fail;
                    break;

                case "richApp":
                    thisChangeBg.SetupBgAppearance(thisCharInfo, bg_app);
                    break;
            }

        }
        else
        {
            switch (diceResult)
            {
                case "poorChildren":
                    thisChangeBg.SetupBgAppearance(thisCharInfo, bg_kids);
                    break;

                case "poorWhiteCollarSuccess":
                    spriteRender.sprite = bg_whitecollar_suc;
                    break;

                case "poorWhiteCollarFail":
                    spriteRender.sprite = bg_whitecollar_fail;
                    break;

                case "poorOwnBusiness":
                    spriteRender.sprite = bg_ownbusiness_poor;
                    break;

                case "poorService":
                    spriteRender.sprite = bg_service_poor;
                    break;

                case "poorApp":
                    thisChangeBg.SetupBgAppearance(thisCharInfo, bg_app);
                    break;
            }
        }
    }
}
