/*
 * Holds the tunable numbers for rolls and branching in one scene singleton. These are public
 * serialized fields, so values saved in the scene or prefab override the defaults written here. In
 * the groups marked as percentages, the values climb and the last one equals 100, the default
 * maxRoll.
 */
using System.Collections.Generic;
using UnityEngine;

public class Settings : SingletonMonoBehaviour<Settings>
{
    [Header("Dice Roll and Branching")]
    public int minRoll;
    public int maxRoll = 100;
    public int shockChance = 33;
    /// <summary>
    /// Like minRoll, these two have no initializer, so they default to 0.
    /// </summary>
    public int policeProfileRichLightMaleWary;
    public int policeProfileRichLightFemaleWary;

    /// <summary>
    /// Each threshold closes the range given in its comment, so changing one moves the start of the
    /// next range.
    /// </summary>
    [Header("Character Init - Parents")] //percentage
    public int hetParents = 60; //0-60
    public int singleMum = 80; //61-80
    public int lesParents = 88; //81-88
    public int gayParents = 95; //89-95
    public int singleDad = 100; //96-100
    public int interracialChance = 20;

    [Header("Character Init - Different Parallel Char")]
    public int oppDiffPercentage = 98;

    [Header("Character Init - Non-Binary")]
    public int nonBinary = 5;

    /// <summary>
    /// Twenty-six names, one for each letter from A to Z. The male list below has the same shape.
    /// </summary>
    [Header("List of character names")]
    public string [] femaleNames = new string[] 
    {
        "Annie",
        "Bettina",
        "Carol",
        "Denise",
        "Emily",
        "Fiona",
        "Gertrude",
        "Harriet",
        "Irene",
        "Justine",
        "Karla",
        "Lena",
        "Monica",
        "Nora",
        "Olivia",
        "Penny",
        "Quinn",
        "Rachel",
        "Sofia",
        "Tina",
        "Ursula",
        "Vanessa",
        "Winona",
        "Xena",
        "Yvette",
        "Zoe"
    };

    public string [] maleNames = new string[] {
        "Alex",
        "Bert",
        "Calvin",
        "Dillon",
        "Ernest",
        "Felix",
        "Gary",
        "Hunter",
        "Isaac",
        "Jeremy",
        "Kurt",
        "Luke",
        "Matt",
        "Nathan",
        "Oliver",
        "Paul",
        "Quentin",
        "Robert",
        "Sam",
        "Truman",
        "Usher",
        "Vincent",
        "Wallace",
        "Xavier",
        "Yale",
        "Zachary"
    };

    [Header("Branching - Hospital Check")] //percentage
    public int richSick = 5;
    public int poorSick = 33;

    /// <summary>
    /// houseRichReg is the only rich value in this group, and the poor values climb 60, 73, 87,
    /// 100.
    /// </summary>
    [Header("Branching - House Check (Hidden)")] //percentage
    public int houseRichReg = 40;
    public int housePoorReg = 60;
    public int housePoorMould = 73;
    public int housePoorCrowd = 87;
    public int housePoorHeat = 100;

    [Header("Chance of getting sick if poor")]
    public int poorHouseGetSick = 1;

    /// <summary>
    /// The five values climb in equal steps of 20 up to 100.
    /// </summary>
    [Header("Branching - Environment Check (Hidden)")] //percentage
    public int crime = 20;
    public int publicUt = 40;
    public int banks = 60;
    public int schools = 80;
    public int food = 100;

    /// <summary>
    /// These values do not climb in order. For example, the rich dark male value is 80, while the
    /// rich light male value is 2.
    /// </summary>
    [Header("Branching - Crime - Police Profiling Chance")]
    public int policeProfileRichLightMale = 2;
    public int policeProfileRichLightFemale = 1;
    public int policeProfileRichDarkMale = 80;
    public int policeProfileRichDarkMaleWary = 80;
    public int policeProfileRichDarkFemale = 30;
    public int policeProfileRichDarkFemaleWary = 20;
    public int policeProfilePoorLightMale = 10;
    public int policeProfilePoorLightMaleWary = 50;
    public int policeProfilePoorLightFemale = 2;
    public int policeProfilePoorLightFemaleWary = 20;
    public int policeProfilePoorDarkMale = 33;
    public int policeProfilePoorDarkMaleWary = 90;
    public int policeProfilePoorDarkFemale = 7;
    public int policeProfilePoorDarkFemaleFear = 60;
    public int policeProfilePoorDarkFemaleWary = 80;

    [Header("Disaster - Parent Sick - Caretaker Possibility")]
    public int isCareTakerMen = 5;
    public int isCareTakerWomen = 33;

    /// <summary>
    /// Each class has four values that climb to 100. Read like the parent ranges, a poor roll of 50
    /// falls above poorTradeChance and within poorHSChance.
    /// </summary>
    [Header("Branching - Graduation Check")] //percentage
    public int richUniChance = 70;
    public int richTradeChance = 90;
    public int richHSChance = 97;
    public int richDropOutChance = 100;
    public int poorUniChance = 10;
    public int poorTradeChance = 30;
    public int poorHSChance = 70;
    public int poorDropOutChance = 100;

    /// <summary>
    /// These are plain amounts, not percentages, and many of them are negative.
    /// </summary>
    [Header("Branching - Graduation Check - Stat Changes")] //number
    public int richEduUni = 5;
    public int richEduTrade = 5;
    public int richEduHS = 2;
    public int poorEduUni = -2;
    public int poorEduTrade = -5;
    public int poorEduHS = -10;
    public int poorPSickCareUni = -10;
    public int poorPSickCareTrade = -30;
    public int poorPSickCareHS = -40;
    public int poorPSickNotCareUni = -5;
    public int poorPSickNotCareTrade = -10;
    public int poorPSickNotCareHS = -15;

    /// <summary>
    /// Unlike the groups above, these values do not climb to 100.
    /// </summary>
    [Header("Branching - Job Check")] //percentage
    public int richUni_WCvsBiz = 20;
    public int richTrade_WCvsBiz = 70;
    public int richHS_BizvsServ = 40;
    public int richDO_BizvsServ = 50;
    public int richDO_ServvsApp = 20;
    public int poorTrade_WCvsBize = 20;
    public int poorHS_BizvsServ = 90;
    public int poorHS_ServvsApp = 45;
    public int poorDO_ServvsApp = 70;

    [Header("Branching - Job Check - Stat Changes")] //number
    public int poorPSickCare_HS_BizvsServ = 10;
    public int poorPSickCare_HS_ServvsApp = 10;
    public int poorPSickCare_DO_ServvsApp = 10;

    [Header("Branching - Job Check2")] //percentage
    public int jc2_kids = 20;
    public int jc2_rich_wc_light_male = 95;
    public int jc2_rich_wc_dark_male = 70;
    public int jc2_rich_wc_light_female = 60;
    public int jc2_rich_wc_dark_female = 40;
    public int jc2_rich_business_suc = 60;
    public int jc2_rich_service_light = 80;
    public int jc2_rich_service_dark = 50;
    public int jc2_poor_wc_light_male = 60;
    public int jc2_poor_wc_dark_male = 40;
    public int jc2_poor_wc_light_female = 30;
    public int jc2_poor_wc_dark_female = 20;

    /// <summary>
    /// Four equal 25-point steps ending at 100.
    /// </summary>
    [Header("Final Disaster")] //percentage
    public int flood = 25;
    public int earth = 50;
    public int accident = 75;
    public int pandemic = 100;

}
