/*
 * Turns one dice roll into story branches for two characters. RollDiceForBranch runs from Yarn as
 * "rollDice" and checks the current panel for an incident or disaster; a visible roll opens the
 * odds menus, while a secret branch rolls at once and advances the panel itself. RollActualDice
 * stores one random number in GameManager.randomChance. CreateBranchingPaths then feeds that same
 * number to the Dice_ check components for the top and bottom characters, writes each result into
 * their Yarn variable storage and asks PlayerSceneCont to lay out the matching future panels.
 */
using System.Collections;
using UnityEngine;
using Yarn.Unity;

public class ChanceManager : SingletonMonoBehaviour<ChanceManager>
{
    public Dice_HospitalCheck hosCheck;
    public Dice_HouseCheck houseCheck;
    public Dice_EnvCheck envCheck;
    public Dice_GradCheck gradCheck;
    public Dice_JobCheck jobCheck;
    public Dice_Job2Check job2Check;
    public Dice_NatDiCheck natDiCheck;
    public Dice_ParentSick sickCheck;
    public Dice_Burglary burCheck;

    #region Setup
    /// <summary>
    /// Caches the check components found on this GameObject. An absent component leaves its field
    /// null, and the matching case in CreateBranchingPaths then dereferences that null field.
    /// </summary>
    private void Start() {
        hosCheck = GetComponent<Dice_HospitalCheck>();
        houseCheck = GetComponent<Dice_HouseCheck>();
        envCheck = GetComponent<Dice_EnvCheck>();
        gradCheck = GetComponent<Dice_GradCheck>();
        jobCheck = GetComponent<Dice_JobCheck>();
        job2Check = GetComponent<Dice_Job2Check>();
        natDiCheck = GetComponent<Dice_NatDiCheck>();
        sickCheck = GetComponent<Dice_ParentSick>();
        burCheck = GetComponent<Dice_Burglary>();
    }

    [YarnCommand("rollDice")]
    public void RollDiceForBranch() {
        PanelInfo[] diceRoll = GameManager.Instance.ReturnActualPanel(GameManager.Instance.panelNum);
        // Only the first entry of the panel array is read. An empty array, or a panel with neither
        // an incident nor a disaster, means there is nothing to roll for.
        if (diceRoll.Length == 0) {
            return;
        }
        if (diceRoll[0].nameOfIncident == EventCheck.none && diceRoll[0].nameOfDisaster == DisasterCheck.none) {
            return;
        }
        // For a visible roll this method only prepares the dice and odds menus; the roll itself is
        // not made here.
        if (diceRoll[0].isSecretBranch == false)
        {
            UIManager.Instance.SetupDiceRoll();
            UIManager.Instance.SetupCharOddsMenu();
            UIManager.Instance.SetupOddsMenu(diceRoll[0]);
        }
        else 
        {
            StartCoroutine(NoOddsMenu());
        }   
    }

    /// <summary>
    /// Secret-branch path: rolls and branches with no UI, sets the auto-move flag after half a
    /// second, then moves to the next panel after another half second, about one second in all.
    /// </summary>
    IEnumerator NoOddsMenu()
    {
        RollActualDice();   
        yield return new WaitForSeconds(0.5f);
        GameManager.Instance.TurnOnAutoMoveToNextPanelFlag();
        yield return new WaitForSeconds(0.5f);
        GameManager.Instance.MoveToNextPanelInPanelSet();
    }

    /// <summary>
    /// The roll is stored before the panel is checked, so randomChance changes even when the panel
    /// has no incident. Because randomChance is an int, Unity's integer Random.Range is used, which
    /// excludes maxRoll; minRoll 0 and maxRoll 100 give 0 to 99. Every Dice_ check later compares
    /// this value against its thresholds.
    /// </summary>
    public void RollActualDice() {
        SoundManager.Instance.PlaySound("rollDice");
        //Roll actual dice 
        GameManager.Instance.randomChance = Random.Range(Settings.Instance.minRoll, Settings.Instance.maxRoll);
        //Access current panel
        PanelInfo[] diceRoll = GameManager.Instance.ReturnActualPanel(GameManager.Instance.panelNum);
        if (diceRoll.Length == 0 ) {
            return;
        }
        if (diceRoll[0].nameOfIncident == EventCheck.none && diceRoll[0].nameOfDisaster == DisasterCheck.none) {
            return;
        }
        //Get Main Panel creation info
        StartCoroutine(WaitForDisplayBar(diceRoll[0]));
    }

    /// <summary>
    /// When the roll is shown, this waits on whatever ShowDiceRollResults returns, so branches are
    /// built only after the result display. Secret branches go straight to branching.
    /// </summary>
    IEnumerator WaitForDisplayBar(PanelInfo diceRoll)
    {
        if (diceRoll.isSecretBranch == false)
        {
            yield return UIManager.Instance.ShowDiceRollResults();
        }
        //Create branching paths
        CreateBranchingPaths(diceRoll);
    }

    /// <summary>
    /// Both characters are checked against the same randomChance, so any difference in their
    /// outcomes comes from what each CharacterInfo holds.
    /// </summary>
    private void CreateBranchingPaths(PanelInfo diceRoll) {
        //Character info
        CharacterInfo charcteristicTop = GameManager.Instance.topInfo;
        CharacterInfo charcteristicBottom = GameManager.Instance.bottomInfo;
        
        InMemoryVariableStorage tempStorageTop = GameManager.Instance.memStorageTop;
        InMemoryVariableStorage tempStorageBottom = GameManager.Instance.memStorageBottom;
        
        //Yarn Spinner
        PlayerSceneCont yarnAccess = FindObjectOfType<PlayerSceneCont>();
        // Without a PlayerSceneCont in the scene, nothing is written to either storage and no
        // branch is set up.
        if (yarnAccess == null) {
            return;
        }
        // The incident switch and the disaster switch below are independent, so one panel can
        // drive both. Job and Job2 both write $panelJob and differ only in which check decides it.
        switch (diceRoll.nameOfIncident) {
            case EventCheck.HospitalCheck:
                tempStorageTop.SetValue("$isFirstSickBranch", hosCheck.DiceCheck(charcteristicTop.charClass));
                tempStorageBottom.SetValue("$isFirstSickBranch", hosCheck.DiceCheck(charcteristicBottom.charClass));
                yarnAccess.SetupFuturePanelsForBranching(EventCheck.HospitalCheck, diceRoll.panelSetNum, diceRoll.panelNum);
                break;
            case EventCheck.HouseCheck:
                tempStorageTop.SetValue("$chooseHouse", ChanceManager.Instance.houseCheck.DiceCheck(charcteristicTop.charClass));
                tempStorageBottom.SetValue("$chooseHouse", ChanceManager.Instance.houseCheck.DiceCheck(charcteristicBottom.charClass));
                yarnAccess.SetupFuturePanelsForBranching(EventCheck.HouseCheck, diceRoll.panelSetNum, diceRoll.panelNum);
                break;
            case EventCheck.EnvCheck: 
                tempStorageTop.SetValue("$chooseEnv", ChanceManager.Instance.envCheck.DiceCheck(charcteristicTop.charClass));
                tempStorageBottom.SetValue("$chooseEnv", ChanceManager.Instance.envCheck.DiceCheck(charcteristicBottom.charClass));
                yarnAccess.SetupFuturePanelsForBranching(EventCheck.EnvCheck, diceRoll.panelSetNum, diceRoll.panelNum);
                break;
            case EventCheck.GradCheck:
                tempStorageTop.SetValue("$panelGraduate", ChanceManager.Instance.gradCheck.DiceCheck(charcteristicTop));
                tempStorageBottom.SetValue("$panelGraduate", ChanceManager.Instance.gradCheck.DiceCheck(charcteristicBottom));
                yarnAccess.SetupFuturePanelsForBranching(EventCheck.GradCheck, diceRoll.panelSetNum, diceRoll.panelNum);
                break;
            case EventCheck.JobCheck:
                tempStorageTop.SetValue("$panelJob", ChanceManager.Instance.jobCheck.DiceCheck(charcteristicTop));
                tempStorageBottom.SetValue("$panelJob", ChanceManager.Instance.jobCheck.DiceCheck(charcteristicBottom));
                yarnAccess.SetupFuturePanelsForBranching(EventCheck.JobCheck, diceRoll.panelSetNum, diceRoll.panelNum);
                break;
            case EventCheck.Job2Check:
                tempStorageTop.SetValue("$panelJob", ChanceManager.Instance.job2Check.DiceCheck(charcteristicTop));
                tempStorageBottom.SetValue("$panelJob", ChanceManager.Instance.job2Check.DiceCheck(charcteristicBottom));
                yarnAccess.SetupFuturePanelsForBranching(EventCheck.Job2Check, diceRoll.panelSetNum, diceRoll.panelNum);
                break;
            case EventCheck.NatDiCheck:
                tempStorageTop.SetValue("$finalDisaster", ChanceManager.Instance.natDiCheck.DiceCheck(charcteristicTop));
                tempStorageBottom.SetValue("$finalDisaster", ChanceManager.Instance.natDiCheck.DiceCheck(charcteristicBottom));
                yarnAccess.SetupFuturePanelsForBranching(EventCheck.NatDiCheck, diceRoll.panelSetNum, diceRoll.panelNum);
                break;
        }
        switch (diceRoll.nameOfDisaster) {
            case DisasterCheck.ParentSick:
                tempStorageTop.SetValue("$isParentSick", ChanceManager.Instance.sickCheck.DiceCheck(charcteristicTop.charClass));
                tempStorageBottom.SetValue("$isParentSick", ChanceManager.Instance.sickCheck.DiceCheck(charcteristicBottom.charClass));
                // The Yarn variables are written before this flag test, so they are stored even
                // when the method returns here without building the disaster branch.
                if (GameManager.Instance.isParentSick == false) {
                    return;
                }
                yarnAccess.SetupDisasterBranching(DisasterCheck.ParentSick, diceRoll.panelSetNum, diceRoll.panelNum);
                break;
            case DisasterCheck.Burglary:
                tempStorageTop.SetValue("$panelBurglary", ChanceManager.Instance.burCheck.DiceCheck(charcteristicTop.charClass));
                tempStorageBottom.SetValue("$panelBurglary", ChanceManager.Instance.burCheck.DiceCheck(charcteristicBottom.charClass));
                // Same order as the parent-sick case: values are stored first, then isBurglared
                // decides whether the burglary branch is built.
                if (GameManager.Instance.isBurglared == false) {
                    return;
                }
                yarnAccess.SetupDisasterBranching(DisasterCheck.Burglary, diceRoll.panelSetNum, diceRoll.panelNum);
                break;
        }
    }
    #endregion
}
