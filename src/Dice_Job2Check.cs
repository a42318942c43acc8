/*
 * Decides a character's second job-stage outcome as a string prefixed "rich" or "poor". Unless
 * TestManager.Instance.turnOffKids is true, the shared GameManager.Instance.randomChance first
 * decides whether the character has children. Otherwise the outcome follows the character's
 * current job. For some jobs, info.job2Success is compared against per-group thresholds in
 * Settings to decide success or failure. IsWCJob2Success holds the white-collar thresholds, split
 * by class, gender and skin tone.
 */
using UnityEngine;

public class Dice_Job2Check : MonoBehaviour
{
    public string DiceCheck(CharacterInfo info)
    {
        //random check id
        int randomCheck = GameManager.Instance.randomChance;

        //kids
        if (TestManager.Instance.turnOffKids != true)
        {
            // The children outcome returns at once and skips the job checks entirely; with
            // jc2_kids at 25, a roll of 24 gives children and a roll of 25 goes on to the job.
            if (randomCheck < Settings.Instance.jc2_kids)
            {
                if(info.charClass == ClassHier.Rich)
                {
                    return "richChildren";
                }
                else
                {
                    return "poorChildren";
                }
            }
        }

        // This value is returned unchanged when info.job matches none of the cases below.
        string diceResult = "richWhiteCollarSuccess";

        // Any class other than Rich takes the poor branch.
        if (info.charClass == ClassHier.Rich)
        {
            switch (info.job)
            {
                case Job.WhiteCollar:
                    if(IsWCJob2Success(info) == true)
                    {
                        diceResult = "richWhiteCollarSuccess";
                    }
                    else
                    {
                        diceResult = "richWhiteCollarFail";
                    }

                    break;

                case Job.OwnBusiness:
                    // The comparison is inclusive: a job2Success equal to the threshold succeeds
                    // here, unlike the strict comparison in IsWCJob2Success.
                    if(info.job2Success <= Settings.Instance.jc2_rich_business_suc)
                    {
                        diceResult = "richOwnBusinessSuccess";
                    }
                    else
                    {
                        diceResult = "richOwnBusinessFail";
                    }

                    break;

                case Job.ServiceJob:
                    // The light-skin threshold is the default and only Dark replaces it, so any
                    // other skin tone uses the light value.
                    int checkRich = Settings.Instance.jc2_rich_service_light;
                    if(info.charSkin == Skintone.Dark)
                    {
                        checkRich = Settings.Instance.jc2_rich_service_dark;
                    }

                    if(info.job2Success <= checkRich)
                    {
                        diceResult = "richServiceJobSuccess";
                    }
                    else
                    {
                        diceResult = "richServiceJobFail";
                    }

                    break;

                case Job.AppEconomy:
                    //app economy
                    diceResult = "richApp";
                    break;

            }

        }
        else
        {
            switch (info.job)
            {
                case Job.WhiteCollar:
                    if(IsWCJob2Success(info) == true)
                    {
                        diceResult = "poorWhiteCollarSuccess";
                    }
                    else
                    {
                        diceResult = "poorWhiteCollarFail";
                    }
                    
                    break;

                // Poor own-business, service and app outcomes have no success roll.
                case Job.OwnBusiness:
                    diceResult = "poorOwnBusiness";
                    break;

                case Job.ServiceJob:
                    diceResult = "poorService";
                    break;

                case Job.AppEconomy:
                    //app economy
                    diceResult = "poorApp";
                    break;

            }
        }



        return diceResult;


    }

    /// <summary>
    /// Returns whether job2Success is below the white-collar threshold for the character's class,
    /// gender and skin tone. For example, a rich dark-skinned female with job2Success 40 against a
    /// threshold of 50 succeeds, and at exactly 50 she fails.
    /// </summary>
    private bool IsWCJob2Success(CharacterInfo info)
    {
        if (info.charClass == ClassHier.Rich)
        {
            if (info.charGender == Gender.Male && info.charSkin == Skintone.Light)
            {
                return info.job2Success < Settings.Instance.jc2_rich_wc_light_male;
            }
            
            if (info.charGender == Gender.Male && info.charSkin == Skintone.Dark)
            {
                return info.job2Success < Settings.Instance.jc2_rich_wc_dark_male;
            }
            
            if (info.charGender == Gender.Female && info.charSkin == Skintone.Light)
            {
                return info.job2Success < Settings.Instance.jc2_rich_wc_light_female;
            }

            if (info.charGender == Gender.Female && info.charSkin == Skintone.Dark)
            {
                return info.job2Success < Settings.Instance.jc2_rich_wc_dark_female;
            }

        }

        if (info.charClass == ClassHier.Poor)
        {
            if (info.charGender == Gender.Male && info.charSkin == Skintone.Light)
            {
                return info.job2Success < Settings.Instance.jc2_poor_wc_light_male;
            }
            
            if (info.charGender == Gender.Male && info.charSkin == Skintone.Dark)
            {
                return info.job2Success < Settings.Instance.jc2_poor_wc_dark_male;
            }
            
            if (info.charGender == Gender.Female && info.charSkin == Skintone.Light)
            {
                return info.job2Success < Settings.Instance.jc2_poor_wc_light_female;
            }

            if (info.charGender == Gender.Female && info.charSkin == Skintone.Dark)
            {
                return info.job2Success < Settings.Instance.jc2_poor_wc_dark_female;
            }

        }

        // Any combination not listed above, such as another class, gender or skin tone, counts as
        // success.
        return true;

    }


}
