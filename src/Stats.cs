using UnityEngine;

public static class Stats 
{
    [Header("Dice Roll and Branching")]
    public const int minRoll = 0;
    public const int maxRoll = 100;
    public const int shockChance = 33;

    [Header("Character Init - Parents")]
    //parent percentage
    public const int hetParents = 60;
    public const int singleMum = 80;
    public const int lesParents = 88;
    public const int gayParents = 95;
    public const int singleDad = 100;
    public const int interracialChance = 20;

    [Header("Character Init - Non-Binary")]
    public const int nonBinary = 5;

    [Header("Branching - Hospital Check")]
    //hospital roll cutoff
    public const int richSick = 5;
    public const int poorSick = 33;

    [Header("Branching - House Check (Hidden)")]
    //housecheck roll cutoff 
    public const int houseRichReg = 40;
    public const int housePoorReg = 60;
    public const int housePoorMould = 73;
    public const int housePoorCrowd = 87;
    public const int housePoorHeat = 100;

    [Header("Branching - Environment Check (Hidden)")]
    //environment range cutoff
    public const int crime = 20;
    public const int publicUt = 40;
    public const int banks = 60;
    public const int schools = 80;
    public const int food = 100;

    [Header("Branching - Crime - Police Profiling Chance")]
    //crime roll cutoff
    public const int policeProfileRichWhiteMale = 1;
    public const int policeProfileRichWhiteFemale = 1;
    public const int policeProfileRichBlackMale = 100;
    public const int policeProfileRichBlackFemale = 30;
    public const int policeProfilePoorWhiteMale = 10;
    public const int policeProfilePoorWhiteFemale = 2;
    public const int policeProfilePoorBlackMale = 33;
    public const int policeProfilePoorBlackFemale = 7;

    [Header("Disaster - Parent Sick - Caretaker Possibility")]
    //disaster range cutoff
    public const int isCareTakerMen = 5;
    public const int isCareTakerWomen = 33;

    [Header("Branching - Graduation Check")]
    //graduation range cutoff
    public const int richUniChance = 70;
    public const int richTradeChance = 90;
    public const int richHSChance = 97;
    public const int richDropOutChance = 100;
    public const int poorUniChance = 10;
    public const int poorTradeChance = 30;
    public const int poorHSChance = 70;
    public const int poorDropOutChance = 100;

    [Header("Branching - Graduation Check - Stat Changes")]
    //if poor and edu picked
    public const int poorEduUni = -2;
    public const int poorEduTrade = -5;
    public const int poorEduHS = -10;

    //if poor and parent sick and character willing to care parent
    public const int poorPSickCareUni = -10;
    public const int poorPSickCareTrade = -30;
    public const int poorPSickCareHS = -40;

    //if poor and parent sick but character does not want to care, skips drop out so that is not their option
    public const int poorPSickNotCareUni = -5;
    public const int poorPSickNotCareTrade = -10;
    public const int poorPSickNotCareHS = -15;

    [Header("Branching - Job Check")]
    //job check range cutoff
    //branch depending on rich/poor + education result
    public const int richUni_WCvsBiz = 20;
    public const int richTrade_WCvsBiz = 70;
    public const int richHS_BizvsServ = 40;
    public const int richDO_BizvsServ = 50;
    public const int richDO_ServvsApp = 20;

    public const int poorTrade_WCvsBize = 20;
    public const int poorHS_BizvsServ = 90;
    public const int poorHS_ServvsApp = 45;
    public const int poorDO_ServvsApp = 70;

    [Header("Branching - Job Check - Stat Changes")]
    //if poor and parent sick but character wants to care, job statchanges for HS
    public const int poorPSickCare_HS_BizvsServ = 10;
    public const int poorPSickCare_HS_ServvsApp = 10;
    public const int poorPSickCare_DO_ServvsApp = 10;

    [Header("Branching - Job Check2")]
    //if rich -> white collar, job stats range. 
    //if last index option, add statchanges and property changes available to different paths / ** experimental option
    //by default when random job check doesnt pick this option is locked
    public const int jc2_kids = 20;

    //if rich -> white collar, job stats range (start, increase, loss for different genders / skin colours)
    public const int jc2_rich_wc_light_male = 95;
    public const int jc2_rich_wc_dark_male = 70;
    public const int jc2_rich_wc_light_female = 60;
    public const int jc2_rich_wc_dark_female = 40;

    //if rich -> OwnBusiness range starts as 0 and get 3 as 50 - business success
    public const int jc2_rich_business_suc = 60;

    //if rich -> ServiceJob range
    public const int jc2_rich_service_light = 80;
    public const int jc2_rich_service_dark = 50;

    //if poor and HS - No App Econ
    //but, if poor and has white collar job and parent sick, then can pick job app econ
    //if poor -> white collar, start as 0
    public const int jc2_poor_wc_light_male = 60;
    public const int jc2_poor_wc_dark_male = 40;
    public const int jc2_poor_wc_light_female = 30;
    public const int jc2_poor_wc_dark_female = 20;

    //floodcutoff
    [Header("Final Disaster")]
    public const int flood = 25;
    public const int earth = 50;
    public const int accident = 75;
    public const int pandemic = 100;
}
