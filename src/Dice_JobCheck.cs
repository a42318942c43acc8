/*
 * Chooses a job from the shared roll in GameManager.randomChance, the character's class and
 * education level. It records the job in info.job and returns a path string such as "poorService"
 * for callers to map to assets. Rich characters use the Settings thresholds as they are. For any
 * other class, StatChanges first shifts the thresholds for a poor parental carer while a parent is
 * sick, then clamps them to 0–100.
 */
using UnityEngine;

public class Dice_JobCheck : MonoBehaviour
{
    public string DiceCheck(CharacterInfo info)
    {
        int randomNum = GameManager.Instance.randomChance;
        // Stays "richWhiteCollar", with info.job untouched, when the education level matches none
        // of the branches below.
        string path = "richWhiteCollar";

        if (info.charClass == ClassHier.Rich)
        {
            //If Uni -> WC or OB
            if (info.eduLevel == EduLevel.University) {
                if (randomNum < Settings.Instance.richUni_WCvsBiz) {
                    path = "richOwnBusiness";
                    info.job = Job.OwnBusiness;
                } else {
                    path = "richWhiteCollar";
                    info.job = Job.WhiteCollar;
                }
            }

            //If Trade -> WC or OB
            if (info.eduLevel == EduLevel.TradeSchool) {
                if (randomNum < Settings.Instance.richTrade_WCvsBiz) {
                    path = "richOwnBusiness";
                    info.job = Job.OwnBusiness;
                } else {
                    path = "richWhiteCollar";
                    info.job = Job.WhiteCollar;
                }
            }

            //If HS -> Ser or OB
            if (info.eduLevel == EduLevel.HighSchool) {
                if (randomNum < Settings.Instance.richHS_BizvsServ) {
                    path = "richService";
                    info.job = Job.ServiceJob;
                } else {
                    path = "richOwnBusiness";
                    info.job = Job.OwnBusiness;
                }
            }

            //If DO - > App or Serv or OB
            if (info.eduLevel == EduLevel.DropOut) {
                // Two thresholds make three bands: below richDO_ServvsApp is app work, from there
                // up to richDO_BizvsServ is service, and from that to 99 is own business. With
                // thresholds 30 and 60, a roll of 45 gives "richService". The bands cover the
                // range only when the first threshold is not above the second.
                if (randomNum < Settings.Instance.richDO_ServvsApp) {
                    path = "richApp";
                    info.job = Job.AppEconomy;
                }
                if ((randomNum >= Settings.Instance.richDO_ServvsApp)
                    && randomNum < Settings.Instance.richDO_BizvsServ) {
                    path = "richService";
                    info.job = Job.ServiceJob;
                }
                if ((randomNum >= Settings.Instance.richDO_BizvsServ)
                    && (randomNum < 100)) {
                    path = "richOwnBusiness";
                    info.job = Job.OwnBusiness;
                }
            }
        }
        //--- Poor stuff below ---
        else {
            //Change chances for poor stuff
            int newStat_WC = StatChanges(info, Settings.Instance.poorTrade_WCvsBize, "poorTrade_WCvsBize");
            // All four thresholds are computed up front whatever the education level, though each
            // level reads only some of them. poorTrade_WCvsBize gets no offset in StatChanges but
            // is still clamped.
            int newStat_Serv = StatChanges(info, Settings.Instance.poorHS_BizvsServ, "poorHS_BizvsServ");
            int newStat_App = StatChanges(info, Settings.Instance.poorHS_ServvsApp, "poorHS_ServvsApp");
            int newStat_App2 = StatChanges(info, Settings.Instance.poorDO_ServvsApp, "poorDO_ServvsApp");
            
            //If Uni -> Only WC
            if (info.eduLevel == EduLevel.University) {
                // University always leads to white-collar work for a non-rich character, whatever
                // the roll.
                path = "poorWhiteCollar";
                info.job = Job.WhiteCollar;
            }

            //If Trade -> WC or OB
            if (info.eduLevel == EduLevel.TradeSchool) {
                if (randomNum < newStat_WC) {
                    path = "poorOwnBusiness";
                    info.job = Job.OwnBusiness;
                } else {
                    path = "poorWhiteCollar";
                    info.job = Job.WhiteCollar;
                }
            }

            //If HS -> Ser or OB or App
            if (info.eduLevel == EduLevel.HighSchool) {
                // With offsets, poorHS_ServvsApp 30 plus 20 gives newStat_App 50, and
                // poorHS_BizvsServ 70 plus 10 gives newStat_Serv 80, so a roll of 60 lands in the
                // service band. If newStat_App ends above newStat_Serv, the service band is empty.
                if (randomNum < newStat_App) {
                    path = "poorApp";
                    info.job = Job.AppEconomy;
                }
                if ((randomNum >= newStat_App)
                    && randomNum < newStat_Serv) {
                    path = "poorService";
                    info.job = Job.ServiceJob;
                }
                if ((randomNum >= newStat_Serv) 
                    && (randomNum < 100)) {
                    path = "poorOwnBusiness";
                    info.job = Job.OwnBusiness;
                }
            }

            //If DO -> App or Ser
            if (info.eduLevel == EduLevel.DropOut) {
                if (randomNum < newStat_App2) {
                    path = "poorApp";
                    info.job = Job.AppEconomy;
                } else {
                    path = "poorService";
                    info.job = Job.ServiceJob;
                }
            }
        }
        return path;
    }

    /// <summary>
    /// Adds the matching poorPSickCare_ offset only when the character is Poor, is a parental carer
    /// and GameManager.isParentSick is set; any other character or cmd string gets no offset. The
    /// result is always clamped, so 90 plus 25 becomes 100 and a total below zero becomes 0.
    /// </summary>
    public int StatChanges(CharacterInfo info, int stat, string cmd)
    {
        if (info.charClass == ClassHier.Poor && 
            GameManager.Instance.isParentSick && 
            info.isParentalCarer) {

            switch (cmd) {
                case "poorTrade_WCvsBize":
                    break;
                case "poorHS_BizvsServ":
                    stat += Settings.Instance.poorPSickCare_HS_BizvsServ;
                    break;
                case "poorHS_ServvsApp":
                    stat += Settings.Instance.poorPSickCare_HS_ServvsApp;
                    break;
                case "poorDO_ServvsApp":
                    stat += Settings.Instance.poorPSickCare_DO_ServvsApp;
                    break;
            }
        }
        
        //Edge cases
        if (stat < 0) {
            stat = 0;
        }
        if (stat >= 100) {
            stat = 100;
        }
        
        return stat;
    }
}
