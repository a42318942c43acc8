/*
 * Fills five colored sliders and their legend labels to show the odds behind one dice roll for
 * either the top or the bottom character. SetBar picks the character from GameManager using isTop,
 * then branches on whether that character's class is Rich. Inside each class it branches on the
 * roll's incident kind and, for job checks, on the character's education level. Slider values come
 * from Settings fields, from StatChanges on ChanceManager checks, or from fixed 0 and 100. Each
 * case also decides which legends show and what they say. A second switch on the roll's disaster
 * kind runs afterwards and can overwrite everything the incident switch set.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DiceBar : MonoBehaviour
{
    /// <summary>
    /// isTop selects which of GameManager's two character records SetBar reads. info is overwritten
    /// on every SetBar call, so a value assigned in the inspector does not survive.
    /// </summary>
    public bool isTop;
    public CharacterInfo info;

    /// <summary>
    /// Each slider pairs with the legend object of the same color below. In most cases a hidden
    /// legend goes with a slider set to 0, so change the two together when adding a case.
    /// </summary>
    [Header("Sliders")]
    public Slider red;
    public Slider orange;
    public Slider yellow;
    public Slider green;
    public Slider blue;
    [Header("TextUI-Legend")]
    public GameObject redText;
    public GameObject orangeText;
    public GameObject yellowText;
    public GameObject greenText;
    public GameObject blueText;

    /// <summary>
    /// diceRoll carries two selectors, nameOfIncident and nameOfDisaster, and both are switched on
    /// in turn. If both match a case, the disaster layout replaces the incident layout because it
    /// is applied second.
    /// </summary>
    public void SetBar(PanelInfo diceRoll)
    {
        if (isTop)
        {
            info = GameManager.Instance.topInfo;
        }
        else
        {
            info = GameManager.Instance.bottomInfo;
        }

        // These lookups happen before any SetActive call below. A component is found only on an
        // active object, so a legend hidden by an earlier call yields null here, and the null
        // checks below then skip writing its text.
        TextMeshProUGUI redTMP = redText.GetComponentInChildren<TextMeshProUGUI>();
        TextMeshProUGUI orangeTMP = orangeText.GetComponentInChildren<TextMeshProUGUI>();
        TextMeshProUGUI yellowTMP = yellowText.GetComponentInChildren<TextMeshProUGUI>();
        TextMeshProUGUI greenTMP = greenText.GetComponentInChildren<TextMeshProUGUI>();
        TextMeshProUGUI blueTMP = blueText.GetComponentInChildren<TextMeshProUGUI>();

        // Only Rich takes this branch. Every other class value, Poor included, uses the else
        // branch's odds and labels.
        if (info.charClass == ClassHier.Rich)
        {
            // An incident value with no case here leaves the sliders and legends as the previous
            // call left them.
            switch (diceRoll.nameOfIncident)
            {
                // Illness odds have two outcomes: red takes richSick and green is fixed at 100.
                // The other three sliders are zeroed, and their legends are hidden after the two
                // labels are written.
                case EventCheck.HospitalCheck:
                    red.value = Settings.Instance.richSick;
                    orange.value = 0f;
                    yellow.value = 0f;
                    green.value = 100f;
                    blue.value = 0f;

                    redText.SetActive(true);
                    greenText.SetActive(true);

                    if (redTMP != null)
                    {
                        redTMP.text = "Catch an Illness";
                    }
                    if (greenTMP != null)
                    {
                        greenTMP.text = "Leave in Good Health";
                    }

                    yellowText.SetActive(false);
                    blueText.SetActive(false);
                    orangeText.SetActive(false);
                    break;
                // All five hazards show at once. Each slider reads one Settings field that the
                // poor branch also uses, so the two classes differ here only in label wording.
                case EventCheck.EnvCheck:
                    red.value = Settings.Instance.crime;
                    orange.value = Settings.Instance.publicUt;
                    yellow.value = Settings.Instance.banks;
                    green.value = Settings.Instance.schools;
                    blue.value = Settings.Instance.food;

                    redText.SetActive(true);
                    greenText.SetActive(true);
                    yellowText.SetActive(true);
                    blueText.SetActive(true);
                    orangeText.SetActive(true);

                    if (redTMP != null)
                    {
                        redTMP.text = "Higher Crime";
                    }
                    if (orangeTMP != null)
                    {
                        orangeTMP.text = "Lacking Public Utilities";
                    }
                    if (yellowTMP != null)
                    {
                        yellowTMP.text = "Lack of Proper Banks";
                    }
                    if (greenTMP != null)
                    {
                        greenTMP.text = "Few Good Schools";
                    }
                    if (blueTMP != null)
                    {
                        blueTMP.text = "Food Desert";
                    }
                    break;
                // Graduation odds come from gradCheck.StatChanges, given GameManager.topInfo
                // rather than info, a rich base chance and a key string per outcome. Orange is
                // unused and its legend is hidden. All four calls run on every SetBar for this
                // case.
                case EventCheck.GradCheck:
                    red.value = ChanceManager.Instance.gradCheck.StatChanges(GameManager.Instance.topInfo, Settings.Instance.richUniChance, "richUni");
                    orange.value = 0f;
                    yellow.value = ChanceManager.Instance.gradCheck.StatChanges(GameManager.Instance.topInfo, Settings.Instance.richTradeChance, "richTrade");
                    green.value = ChanceManager.Instance.gradCheck.StatChanges(GameManager.Instance.topInfo, Settings.Instance.richHSChance, "richHighSchool");
                    blue.value = ChanceManager.Instance.gradCheck.StatChanges(GameManager.Instance.topInfo, Settings.Instance.richDropOutChance,"richDropOut");

                    redText.SetActive(true);
                    greenText.SetActive(true);
                    yellowText.SetActive(true);
                    blueText.SetActive(true);
                    orangeText.SetActive(false);

                    if (redTMP != null)
                    {
                        redTMP.text = "University";
                    }
                    if (yellowTMP != null)
                    {
                        yellowTMP.text = "Trade School";
                    }
                    if (greenTMP != null)
                    {
                        greenTMP.text = "High School";
                    }
                    if (blueTMP != null)
                    {
                        blueTMP.text = "Drop Out";
                    }
                    break;
                // Job options follow the education level stored on info. A level with no case
                // leaves the bar unchanged. For University and TradeSchool the rich layout offers
                // two choices: green from a Settings split value and blue fixed at 100. The
                // University and TradeSchool layouts differ only in their Settings field and blue
                // label.
                case EventCheck.JobCheck:
                    switch (info.eduLevel)
                    {
                        case EduLevel.University:
                            red.value = 0f;
                            orange.value = 0f;
                            yellow.value = 0f;
                            green.value = Settings.Instance.richUni_WCvsBiz;
                            blue.value = 100f;

                            redText.SetActive(false);
                            greenText.SetActive(true);
                            yellowText.SetActive(false);
                            blueText.SetActive(true);
                            orangeText.SetActive(false);

                            if (greenTMP != null)
                            {
                                greenTMP.text = "Start a Business";
                            }
                            if (blueTMP != null)
                            {
                                blueTMP.text = "White-Collar Professional";
                            }
                            break;
                        case EduLevel.TradeSchool:
                            red.value = 0f;
                            orange.value = 0f;
                            yellow.value = 0f;
                            green.value = Settings.Instance.richTrade_WCvsBiz;
                            blue.value = 100f;

                            redText.SetActive(false);
                            greenText.SetActive(true);
                            yellowText.SetActive(false);
                            blueText.SetActive(true);
                            orangeText.SetActive(false);

                            if (greenTMP != null)
                            {
                                greenTMP.text = "Start a Business";
                            }
                            if (blueTMP != null)
                            {
                                blueTMP.text = "White-Collar Work";
                            }
                            break;
                        // HighSchool moves to the warm colors: yellow is the fixed 100 entry
                        // labelled as starting a business, orange takes richHS_BizvsServ, and red,
                        // green and blue are zeroed and hidden.
                        case EduLevel.HighSchool:
                            red.value = 0f;
                            orange.value = Settings.Instance.richHS_BizvsServ;
                            yellow.value = 100f;
                            green.value = 0f;
                            blue.value = 0f;

                            redText.SetActive(false);
                            greenText.SetActive(false);
                            yellowText.SetActive(true);
                            blueText.SetActive(false);
                            orangeText.SetActive(true);

                            if (orangeTMP != null)
                            {
                                orangeTMP.text = "Do Service Work";
                            }
                            if (yellowTMP != null)
                            {
                                yellowTMP.text = "Start a Business";
                            }
                            break;
                        // DropOut keeps the HighSchool layout and adds red, set from
                        // richDO_ServvsApp and labelled as the app economy, so three legends show.
                        case EduLevel.DropOut:
                            red.value = Settings.Instance.richDO_ServvsApp;
                            orange.value = Settings.Instance.richDO_BizvsServ;
                            yellow.value = 100f;
                            green.value = 0f;
                            blue.value = 0f;

                            redText.SetActive(true);
                            greenText.SetActive(false);
                            yellowText.SetActive(true);
                            blueText.SetActive(false);
                            orangeText.SetActive(true);

                            if (redTMP != null)
                            {
                                redTMP.text = "Go into App Economy";
                            }
                            if (orangeTMP != null)
                            {
                                orangeTMP.text = "Do Service Work";
                            }
                            if (yellowTMP != null)
                            {
                                yellowTMP.text = "Start a Business";
                            }
                            break;
                    }
                    break;
                // Disaster odds come from four Settings fields that the poor branch also reads.
                // Orange is zeroed and its legend hidden, so the legend lists four events.
                case EventCheck.NatDiCheck:
                    red.value = Settings.Instance.flood;
                    orange.value = 0f;
                    yellow.value = Settings.Instance.earth;
                    green.value = Settings.Instance.accident;
                    blue.value = Settings.Instance.pandemic;

                    redText.SetActive(true);
                    greenText.SetActive(true);
                    yellowText.SetActive(true);
                    blueText.SetActive(true);
                    orangeText.SetActive(false);

                    if (redTMP != null)
                    {
                        redTMP.text = "A Massive Flood";
                    }
                    if (greenTMP != null)
                    {
                        greenTMP.text = "Traffic Accident";
                    }
                    if (yellowTMP != null)
                    {
                        yellowTMP.text = "Devastating Earthquake";
                    }
                    if (blueTMP != null)
                    {
                        blueTMP.text = "Global Pandemic";
                    }
                    break;
            }

            // Runs after the incident switch on every call. A matching disaster case resets all
            // five sliders and legends, replacing whatever the incident case drew. A disaster
            // value with no case changes nothing.
            switch (diceRoll.nameOfDisaster)
            {
                // ParentSick and Burglary produce the same bar: red from shockChance, green fixed
                // at 100 and the same two generic labels. Nothing on the bar tells the two events
                // apart.
                case DisasterCheck.ParentSick:
                    red.value = Settings.Instance.shockChance;
                    orange.value = 0f;
                    yellow.value = 0f;
                    green.value = 100f;
                    blue.value = 0f;

                    redText.SetActive(true);
                    greenText.SetActive(true);
                    yellowText.SetActive(false);
                    blueText.SetActive(false);
                    orangeText.SetActive(false);

                    if (redTMP != null)
                    {
                        redTMP.text = "An Unfortunate Event";
                    }
                    if (greenTMP != null)
                    {
                        greenTMP.text = "Nothing Happens";
                    }

                    break;
                case DisasterCheck.Burglary:
                    red.value = Settings.Instance.shockChance;
                    orange.value = 0f;
                    yellow.value = 0f;
                    green.value = 100f;
                    blue.value = 0f;

                    redText.SetActive(true);
                    greenText.SetActive(true);
                    yellowText.SetActive(false);
                    blueText.SetActive(false);
                    orangeText.SetActive(false);

                    if (redTMP != null)
                    {
                        redTMP.text = "An Unfortunate Event";
                    }
                    if (greenTMP != null)
                    {
                        greenTMP.text = "Nothing Happens";
                    }
                    break;

            }
        }
        else
        {
            // This branch mirrors the rich layout case by case. It differs in the odds sources
            // (poorSick, and poor-prefixed chances computed against bottomInfo), in the job
            // options and in some label wording.
            switch (diceRoll.nameOfIncident)
            {
                // Same two-outcome layout as the rich illness case, with poorSick as the red
                // value. Green stays fixed at 100 and the other three legends are hidden last.
                case EventCheck.HospitalCheck:
                    red.value = Settings.Instance.poorSick;
                    orange.value = 0f;
                    yellow.value = 0f;
                    green.value = 100f;
                    blue.value = 0f;

                    redText.SetActive(true);
                    greenText.SetActive(true);

                    if (redTMP != null)
                    {
                        redTMP.text = "Catch an Illness";
                    }
                    if (greenTMP != null)
                    {
                        greenTMP.text = "Leave in Good Health";
                    }

                    yellowText.SetActive(false);
                    blueText.SetActive(false);
                    orangeText.SetActive(false);
                    break;
                // Uses the same five Settings fields as the rich environment case. Only the red
                // and orange label wording differs.
                case EventCheck.EnvCheck:
                    red.value = Settings.Instance.crime;
                    orange.value = Settings.Instance.publicUt;
                    yellow.value = Settings.Instance.banks;
                    green.value = Settings.Instance.schools;
                    blue.value = Settings.Instance.food;

                    redText.SetActive(true);
                    greenText.SetActive(true);
                    yellowText.SetActive(true);
                    blueText.SetActive(true);
                    orangeText.SetActive(true);

                    if (redTMP != null)
                    {
                        redTMP.text = "High Crime";
                    }
                    if (orangeTMP != null)
                    {
                        orangeTMP.text = "Lack of Public Utilities";
                    }
                    if (yellowTMP != null)
                    {
                        yellowTMP.text = "Lack of Proper Banks";
                    }
                    if (greenTMP != null)
                    {
                        greenTMP.text = "Few Good Schools";
                    }
                    if (blueTMP != null)
                    {
                        blueTMP.text = "Food Desert";
                    }
                    break;
                // Poor graduation passes GameManager.bottomInfo to StatChanges, where the rich
                // branch passes topInfo, along with poor-prefixed base chances and keys. Orange
                // stays unused and hidden.
                case EventCheck.GradCheck:
                    red.value = ChanceManager.Instance.gradCheck.StatChanges(GameManager.Instance.bottomInfo, Settings.Instance.poorUniChance, "poorUni");
                    orange.value = 0f;
                    yellow.value = ChanceManager.Instance.gradCheck.StatChanges(GameManager.Instance.bottomInfo, Settings.Instance.poorTradeChance, "poorTrade");
                    green.value = ChanceManager.Instance.gradCheck.StatChanges(GameManager.Instance.bottomInfo, Settings.Instance.poorHSChance, "poorHighSchool");
                    blue.value = ChanceManager.Instance.gradCheck.StatChanges(GameManager.Instance.bottomInfo, Settings.Instance.poorDropOutChance, "poorDropOut");

                    redText.SetActive(true);
                    greenText.SetActive(true);
                    yellowText.SetActive(true);
                    blueText.SetActive(true);
                    orangeText.SetActive(false);

                    if (redTMP != null)
                    {
                        redTMP.text = "University";
                    }
                    if (yellowTMP != null)
                    {
                        yellowTMP.text = "Trade School";
                    }
                    if (greenTMP != null)
                    {
                        greenTMP.text = "High School";
                    }
                    if (blueTMP != null)
                    {
                        blueTMP.text = "Drop Out";
                    }
                    break;
                // Poor job odds partly come from jobCheck.StatChanges instead of raw Settings, so
                // they depend on the bottom character's record. University offers a single choice:
                // blue at 100, with every other slider zeroed and hidden.
                case EventCheck.JobCheck:
                    switch (info.eduLevel)
                    {
                        case EduLevel.University:
                            red.value = 0f;
                            orange.value = 0f;
                            yellow.value = 0f;
                            green.value = 0f;
                            blue.value = 100f;

                            redText.SetActive(false);
                            greenText.SetActive(false);
                            yellowText.SetActive(false);
                            blueText.SetActive(true);
                            orangeText.SetActive(false);

                            if (blueTMP != null)
                            {
                                blueTMP.text = "White-Collar Professional";
                            }
                            break;
                        // TradeSchool shows two legends: green is the apprenticeship value from
                        // jobCheck with the poorTrade_WCvsBize key, and blue stays at 100 as
                        // white-collar work.
                        case EduLevel.TradeSchool:
                            red.value = 0f;
                            orange.value = 0f;
                            yellow.value = 0f;
                            green.value = ChanceManager.Instance.jobCheck.StatChanges(GameManager.Instance.bottomInfo, Settings.Instance.poorTrade_WCvsBize, "poorTrade_WCvsBize");
                            blue.value = 100f;

                            redText.SetActive(false);
                            greenText.SetActive(true);
                            yellowText.SetActive(false);
                            blueText.SetActive(true);
                            orangeText.SetActive(false);

                            if (greenTMP != null)
                            {
                                greenTMP.text = "Aprentice in a Trade";
                            }
                            if (blueTMP != null)
                            {
                                blueTMP.text = "White-Collar Work";
                            }
                            break;
                        // HighSchool shows three legends: red and orange come from two separate
                        // jobCheck calls, and yellow is fixed at 100 as the apprenticeship entry.
                        case EduLevel.HighSchool:
                            red.value = ChanceManager.Instance.jobCheck.StatChanges(GameManager.Instance.bottomInfo, Settings.Instance.poorHS_ServvsApp, "poorHS_ServvsApp");
                            orange.value = ChanceManager.Instance.jobCheck.StatChanges(GameManager.Instance.bottomInfo, Settings.Instance.poorHS_BizvsServ, "poorHS_BizvsServ");
                            yellow.value = 100f;
                            green.value = 0f;
                            blue.value = 0f;

                            redText.SetActive(true);
                            greenText.SetActive(false);
                            yellowText.SetActive(true);
                            blueText.SetActive(false);
                            orangeText.SetActive(true);

                            if (redTMP != null)
                            {
                                redTMP.text = "Go into App Economy";
                            }
                            if (orangeTMP != null)
                            {
                                orangeTMP.text = "Get a Retail Job";
                            }
                            if (yellowTMP != null)
                            {
                                yellowTMP.text = "Aprentice in a Trade";
                            }

                            // Exact float comparison against the value StatChanges returned. When
                            // it is exactly 100, the yellow legend is hidden while the yellow
                            // slider keeps its value of 100. Example: a result of 99.9 leaves all
                            // three legends showing.
                            if (orange.value == 100f)
                            {
                                yellowText.SetActive(false);
                            }
                            break;
                        // DropOut has two choices: red comes from jobCheck with the
                        // poorDO_ServvsApp key, and orange is fixed at 100 as retail work. The
                        // other three sliders are zeroed and hidden.
                        case EduLevel.DropOut:
                            red.value = ChanceManager.Instance.jobCheck.StatChanges(GameManager.Instance.bottomInfo, Settings.Instance.poorDO_ServvsApp, "poorDO_ServvsApp");
                            orange.value = 100f;
                            yellow.value = 0f;
                            green.value = 0f;
                            blue.value = 0f;

                            redText.SetActive(true);
                            greenText.SetActive(false);
                            yellowText.SetActive(false);
                            blueText.SetActive(false);
                            orangeText.SetActive(true);

                            if (redTMP != null)
                            {
                                redTMP.text = "Go into App Economy";
                            }
                            if (orangeTMP != null)
                            {
                                orangeTMP.text = "Get a Retail Job";
                            }
                            break;
                    }
                    break;
                // Same natural-disaster layout, Settings fields and labels as the rich branch.
                // Orange is again zeroed and hidden.
                case EventCheck.NatDiCheck:
                    red.value = Settings.Instance.flood;
                    orange.value = 0f;
                    yellow.value = Settings.Instance.earth;
                    green.value = Settings.Instance.accident;
                    blue.value = Settings.Instance.pandemic;

                    redText.SetActive(true);
                    greenText.SetActive(true);
                    yellowText.SetActive(true);
                    blueText.SetActive(true);
                    orangeText.SetActive(false);

                    if (redTMP != null)
                    {
                        redTMP.text = "A Massive Flood";
                    }
                    if (greenTMP != null)
                    {
                        greenTMP.text = "Traffic Accident";
                    }
                    if (yellowTMP != null)
                    {
                        yellowTMP.text = "Devastating Earthquake";
                    }
                    if (blueTMP != null)
                    {
                        blueTMP.text = "Global Pandemic";
                    }
                    break;
            }

            // Same override rule as the rich disaster switch: a matching case here replaces the
            // whole incident layout drawn above.
            switch (diceRoll.nameOfDisaster)
            {
                case DisasterCheck.ParentSick:
                    red.value = Settings.Instance.shockChance;
                    orange.value = 0f;
                    yellow.value = 0f;
                    green.value = 100f;
                    blue.value = 0f;

                    redText.SetActive(true);
                    greenText.SetActive(true);
                    yellowText.SetActive(false);
                    blueText.SetActive(false);
                    orangeText.SetActive(false);

                    if (redTMP != null)
                    {
                        redTMP.text = "An Unfortunate Event";
                    }
                    if (greenTMP != null)
                    {
                        greenTMP.text = "Nothing Happens";
                    }

                    break;
                // Same bar as ParentSick, built from shockChance with green fixed at 100. The red
                // and green legends show the generic labels, and the rest are hidden.
                case DisasterCheck.Burglary:
                    red.value = Settings.Instance.shockChance;
                    orange.value = 0f;
                    yellow.value = 0f;
                    green.value = 100f;
                    blue.value = 0f;

                    redText.SetActive(true);
                    greenText.SetActive(true);
                    yellowText.SetActive(false);
                    blueText.SetActive(false);
                    orangeText.SetActive(false);

                    if (redTMP != null)
                    {
                        redTMP.text = "An Unfortunate Event";
                    }
                    if (greenTMP != null)
                    {
                        greenTMP.text = "Nothing Happens";
                    }
                    break;
            }
        }
    }
}
