using System.Collections.Generic; //lists
using UnityEngine;
using Yarn.Unity;
using TMPro;
using UnityEngine.UI;

/* THIS CLASS IS AN - ACTUAL SINGLETON
 * so I can refer to strings of current scene without constant getcomponent*/
public class GameManager : SingletonMonoBehaviour<GameManager> 
{
    //---Variables, References and Properties---//
    //Variables
    public int panelSetNum; //denote which set of panels
    public int panelNum; // denotes which panel within set 
    public SceneName currentScene = SceneName.Baby1; // every script will follow what is set in gamemanager for scenename...

    [Header("Dice Roll and Branching")]
    public int randomChance; //this is for StoryBranching, when using $randomChange in yarnscript   

     [Header("Scene Information")]
    [SerializeField]
    private SceneName startingSceneName;

    [Header("Disaster Flags")]
    /*for the parents diasterFlag*/
    public bool isParentSick;
    public bool isBurglared;

    /*a string for player to decide what yarnspinner node to go to when click on charcter..?*/
    [SerializeField]
    public string playerInteract = "";

    [Header("Yarn Dialogue")]
    [SerializeField]
    private DialogueRunner dialogueRunnerTop;
    [SerializeField]
    private DialogueRunner dialogueRunnerBottom;
    [SerializeField]
    public InMemoryVariableStorage memStorageTop;
    [SerializeField]
    public InMemoryVariableStorage memStorageBottom;
    [SerializeField]
    public bool isDialogueOn = false;
    [SerializeField]
    public bool moveOntoNextPanel = false;

    [Header("Panel List")]
    //SO for scene and how many panelSets there are....
    public SO_PanelSet[] panelSetList;

    [Header("Character Stats")]
    public CharacterInfo topInfo;
    public CharacterInfo bottomInfo;

    [Header("Skin/Hair Tones")]
    //skin variables
    public Color[] lightHairOptions;
    public Color[] lightSkinOptions;
    public Color[] darkHairOptions;
    public Color[] darkSkinOptions;

    [Header("UIManager")]
    [SerializeField]
    private GameObject uiObject;
    [SerializeField]
    private GameObject exitButton;

    // properties -- this verticalDown panel is which set of panels goes into the smaller green screen...
    public const float topPanelSetY = 1.95f;
    public const float bottomPanelSetY = -2.75f;
    public const float maskHeightScale = 43;

    // ---Start---//
    void Start()
    {
        //turn on ui stuff last....
        uiObject.SetActive(true);

        SceneControllerManager.Instance.FadeAndLoadScene(startingSceneName.ToString(), startingSceneName.ToString());

        //there are 2 dialogue runners
        DialogueRunner[] foundDialogueRunners = Object.FindObjectsOfType<DialogueRunner>();
        InMemoryVariableStorage[] foundMemStorage = Object.FindObjectsOfType<InMemoryVariableStorage>();
        for(int i = 0; i < foundDialogueRunners.Length; i ++)
        {
            if(foundDialogueRunners[i].gameObject.name == "DialogueRunnerTop") {
                dialogueRunnerTop = foundDialogueRunners[i];
            }
            else{
                dialogueRunnerBottom = foundDialogueRunners[i];
            }
        }

        for(int i = 0; i < foundMemStorage.Length; i ++)
        {
            if(foundMemStorage[i].gameObject.name == "DialogueRunnerTop") {
                memStorageTop = foundMemStorage[i];
            }
            else{
                memStorageBottom = foundMemStorage[i];
            }
        }

        ResetAll();
        IsDialogueOnOff(false);

        //turn this back on so we can see the screen
        SceneControllerManager.Instance.faderCanvasGroup.alpha = 1f;
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape)) {
            QuitGame();
        }

        MoveToNextPanelInPanelSet();
    }

    //This is used when we want to restart the game totally
    [YarnCommand("resetGame")]
    public void ResetAll()
    {
        topInfo = new CharacterInfo();//initialize char info
        bottomInfo = new CharacterInfo();
        isParentSick = false;
        isBurglared = false;

        /*only reset panel set to 0, and panel to 0, all char info reset...*/
        panelSetNum = 0;
        panelNum = 0;

        //reset the non-binary flag
        CharInitManager.Instance.isNonBinary = false;

        //Initialize UI
        /*the dice.. go go*/
        UIManager.Instance.InitUI();
        exitButton.SetActive(false);

        //STOP MUSIC
        SoundManager.Instance.StopAllSound();
    }
    
    [YarnCommand("changeScene")]
    public void ChangeScene(string sceneName) {
        if(sceneName == "charCreate") {
            //for Json file -- make sure to reset it...
            SceneControllerManager.Instance.FadeAndLoadScene(currentScene.ToString(), SceneName.CharCreate.ToString());
            //update current Scene
            currentScene = SceneName.CharCreate;
        }

        else if(sceneName == "startLife") {
            SceneControllerManager.Instance.FadeAndLoadScene(currentScene.ToString(), SceneName.IntroScene.ToString());
            //update current Scene
            currentScene = SceneName.IntroScene;
        }

        else if(sceneName == "atHospital") {
            SceneControllerManager.Instance.FadeAndLoadScene(currentScene.ToString(), SceneName.Hospital1.ToString());
            //update current Scene
            currentScene = SceneName.Hospital1;
        }

        else if(sceneName == "childhood") {
              SceneControllerManager.Instance.FadeAndLoadScene(currentScene.ToString(), SceneName.Baby1.ToString());
            //update current Scene
            currentScene = SceneName.Baby1;
        }

        else if(sceneName == "job") {
              SceneControllerManager.Instance.FadeAndLoadScene(currentScene.ToString(), SceneName.Work1.ToString());
            //update current Scene
            currentScene = SceneName.Work1;
        }

        else if(sceneName == "final") {
            SceneControllerManager.Instance.FadeAndLoadScene(currentScene.ToString(), SceneName.Final.ToString());
            //update current Scene
            currentScene = SceneName.Final;
        }
    }

    public void SaveGamePlayedOnce()
    {
        SaveManager.Instance.dataInfo.hasCompletedOnce = true;
        SaveManager.Instance.Save();
    }
    
    public void QuitGame() {
        Application.Quit();
    }

    /* settings variables in yarnspinner */
    public void SetGameFlags() {
        //for story branching stuff
        memStorageTop.SetValue("$isFirstSickBranch", "regular");
        memStorageBottom.SetValue("$isFirstSickBranch", "regular");
      
        //for findpartner panel 1 - You choose where to go
        memStorageTop.SetValue("$chooseHouse", "regular");
        memStorageBottom.SetValue("$chooseHouse", "regular");

        //for findpartner panel 2 - triumph over environment
        memStorageTop.SetValue("$chooseEnv", "richCrime");
        memStorageBottom.SetValue("$chooseEnv", "poorCrime"); 

        /* for childhood desease -- This is where we set the flag of isParentSick or isBurglaried, for child panel 2*/
        memStorageTop.SetValue("$isParentSick", "richCrime");
        memStorageBottom.SetValue("$isParentSick", "poorCrime");

        /* for City Service - Wild Kiddings, for the caretaker options */
        memStorageTop.SetValue("$isCaretaker", "no");
        memStorageBottom.SetValue("$isCaretaker", "no");

           /*
        for City Service - Wild Kiddings, for the richpolice profiling options 
        The Rich Flag is used in both the health debt set and the police profiling set
        In the green TV version, Police Profiling doesn't matter,
        because the payment is progress towards the rich one only
        (but would still count towards something in the actual final outcome)
        */
        memStorageTop.SetValue("$isPoliceProfiled", "trust");
        memStorageBottom.SetValue("$isPoliceProfiled", "trust");

        /* for Safety Kiddings - These are the flags for each scene 2 panel . Everytime we add a new scene, need to update this */
        //rich graduation
        memStorageTop.SetValue("$panelGraduate", "richUni");
        memStorageBottom.SetValue("$panelGraduate", "poorHighSchool");
        //rich job...
        memStorageTop.SetValue("$panelJob", "richWhiteCollar");
        memStorageBottom.SetValue("$panelJob", "poorService");
        //rich burgary
        memStorageTop.SetValue("$panelBurglary", "richWhiteCollar");
        memStorageBottom.SetValue("$panelBurglary", "poorService");

        /* final scene disasters flags */
        memStorageTop.SetValue("$finalDisaster", "richFlood");
        memStorageBottom.SetValue("$finalDisaster", "poorFlood");
    }

    public void SetGameValuesInYarnSpinner()
    {
        /* SET CHANCE OF DISEASE FLAGS HERE */
        memStorageTop.SetValue("$poorHouseGetSick",Settings.Instance.poorHouseGetSick);
        memStorageBottom.SetValue("$poorHouseGetSick",Settings.Instance.poorHouseGetSick);

        /* police profiling Rich*/
        memStorageTop.SetValue("$policeProfileRichLightMale", Settings.Instance.policeProfileRichLightMale);
        memStorageBottom.SetValue("$policeProfileRichLightMale", Settings.Instance.policeProfileRichLightMale);

        memStorageTop.SetValue("$policeProfileRichLightMaleWary", Settings.Instance.policeProfileRichLightMaleWary);
        memStorageBottom.SetValue("$policeProfileRichLightMaleWary", Settings.Instance.policeProfileRichLightMaleWary);

        memStorageTop.SetValue("$policeProfileRichLightFemale", Settings.Instance.policeProfileRichLightFemale);
        memStorageBottom.SetValue("$policeProfileRichLightFemale", Settings.Instance.policeProfileRichLightFemale);

        memStorageTop.SetValue("$policeProfileRichLightFemaleWary", Settings.Instance.policeProfileRichLightFemaleWary );
        memStorageBottom.SetValue("$policeProfileRichLightFemaleWary", Settings.Instance.policeProfileRichLightFemaleWary );


        memStorageTop.SetValue("$policeProfileRichDarkMale", Settings.Instance.policeProfileRichDarkMale );
        memStorageBottom.SetValue("$policeProfileRichDarkMale", Settings.Instance.policeProfileRichDarkMale );

        memStorageTop.SetValue("$policeProfileRichDarkMaleWary", Settings.Instance.policeProfileRichDarkMaleWary);
        memStorageBottom.SetValue("$policeProfileRichDarkMaleWary", Settings.Instance.policeProfileRichDarkMaleWary );

        memStorageTop.SetValue("$policeProfileRichDarkFemale", Settings.Instance.policeProfileRichDarkFemale);
        memStorageBottom.SetValue("$policeProfileRichDarkFemale", Settings.Instance.policeProfileRichDarkFemale );

        memStorageTop.SetValue("$policeProfileRichDarkFemaleWary", Settings.Instance.policeProfileRichDarkFemaleWary );
        memStorageBottom.SetValue("$policeProfileRichDarkFemaleWary", Settings.Instance.policeProfileRichDarkFemaleWary );

        /* police profiling Poor*/
        memStorageTop.SetValue("$policeProfilePoorLightMale", Settings.Instance.policeProfilePoorLightMale);
        memStorageBottom.SetValue("$policeProfilePoorLightMale", Settings.Instance.policeProfilePoorLightMale);

        memStorageTop.SetValue("$policeProfilePoorLightMaleWary", Settings.Instance.policeProfilePoorLightMaleWary);
        memStorageBottom.SetValue("$policeProfilePoorLightMaleWary", Settings.Instance.policeProfilePoorLightMaleWary);

        memStorageTop.SetValue("$policeProfilePoorLightFemale", Settings.Instance.policeProfilePoorLightFemale);
        memStorageBottom.SetValue("$policeProfilePoorLightFemale", Settings.Instance.policeProfilePoorLightFemale);

        memStorageTop.SetValue("$policeProfilePoorLightFemaleWary", Settings.Instance.policeProfilePoorLightFemaleWary );
        memStorageBottom.SetValue("$policeProfilePoorLightFemaleWary", Settings.Instance.policeProfilePoorLightFemaleWary );



        memStorageTop.SetValue("$policeProfilePoorDarkMale", Settings.Instance.policeProfilePoorDarkMale );
        memStorageBottom.SetValue("$policeProfilePoorDarkMale", Settings.Instance.policeProfilePoorDarkMale );

        memStorageTop.SetValue("$policeProfilePoorDarkMaleWary", Settings.Instance.policeProfilePoorDarkMaleWary);
        memStorageBottom.SetValue("$policeProfilePoorDarkMaleWary", Settings.Instance.policeProfilePoorDarkMaleWary );

        memStorageTop.SetValue("$policeProfilePoorDarkFemale", Settings.Instance.policeProfilePoorDarkFemale);
        memStorageBottom.SetValue("$policeProfilePoorDarkFemale", Settings.Instance.policeProfilePoorDarkFemale );

        memStorageTop.SetValue("$policeProfilePoorDarkFemaleFear", Settings.Instance.policeProfilePoorDarkFemaleFear );
        memStorageBottom.SetValue("$policeProfilePoorDarkFemaleFear", Settings.Instance.policeProfilePoorDarkFemaleFear );

        memStorageTop.SetValue("$policeProfilePoorDarkFemaleWary", Settings.Instance.policeProfilePoorDarkFemaleWary );
        memStorageBottom.SetValue("$policeProfilePoorDarkFemaleWary", Settings.Instance.policeProfilePoorDarkFemaleWary );

        //Distribution Among Caregivers
        memStorageTop.SetValue("$isCaretakerForWomen", Settings.Instance.isCareTakerWomen);
        memStorageBottom.SetValue("$isCaretakerForWomen", Settings.Instance.isCareTakerWomen);

        memStorageTop.SetValue("$isCaretakerForMen", Settings.Instance.isCareTakerMen);
        memStorageBottom.SetValue("$isCaretakerForMen", Settings.Instance.isCareTakerMen);
    }

    public void RunDialogue() {
        //needed to make character onDown actually work...
        if(playerInteract != "")
        {
            dialogueRunnerTop.StartDialogue(playerInteract);
            dialogueRunnerBottom.StartDialogue(playerInteract);
        }
       
    }

      /*if the dialogue eelement is up, we don't want clicking on dice or other player characters to register*/
    public void IsDialogueOnOff(bool isOn) {
        if(isOn) {isDialogueOn = true;}
        else { isDialogueOn = false; }
    }

    /*when we click on another panel flag will be on - gamemanager will triggers when to move onto next panel
    update being called constantly...
    -- THIS IS THE ONE DOING THE PANEL HOPPING ONTO NEXT THING...
    * there are 3 parts:
    --here, where it waits for all dialogue/animations to be complete. THEN it moves onto the next set of instructions...
    --greyoutpanel - where it sets new panels to green...
    --add green disease, if s, will add it to health debt UI indicator
    */
    public void MoveToNextPanelInPanelSet() {

        if(!moveOntoNextPanel) { return; }

        /* this is just another step to make sure player click doesn't work, but MainPlayer needs to Move automatically*/
        playerInteract = "";

        //the greyOut conditional and all...
        GreyOutPanel(true);

        //if there are similar panels in list, it will move to the second panel...
        if(FindMaxPanelsInPanelSet() != 0 && panelNum < FindMaxPanelsInPanelSet()-1) {panelNum = panelNum + 1;}
        //move onto new set
        else {
            panelSetNum = panelSetNum+1; 
            panelNum = 0;
        }

        //greyouts panels PanelInfo comp, instead of Panel one 
        GreyOutPanel(false);

        //solving panel set intro bugs..
        PlayerSceneCont mc = Object.FindObjectOfType<PlayerSceneCont>();
        //some times, MainPlayer is already destroyed because scene has ended
        if(mc == null) {return;}

        /*when finish panel set and move onto the next panel... there are intransition panels too... */
        if(GameManager.Instance.currentScene != SceneName.IntroScene) {
            //refering to panel sets setup here, in panelset - Init function, it turns off all grey out panels
            float panelXLoc = ReturnPanelXLoc(panelNum);
            //just in case it's an intermediate panel -- means it's a panel set change, so skip moving the character (we don't have param set for this, since certain scenes don't have intro)
            if(panelXLoc != -100f) {
                mc.transform.position = new Vector3(panelXLoc, 0, 0);
            }
        }
        /* handle the intro scene part, there are intro panel sets too*/
        else {
            //there are 2 now in intro, so it will figure out which one is
            PanelInfo[] foundPanels = Object.FindObjectsOfType<PanelInfo>();
            for(int i = 0; i < foundPanels.Length; i ++)
            {
                if(foundPanels[i].panelNum == panelNum)
                {
                    if(foundPanels[i].panelSetNum == panelSetNum)
                    {
                        mc.transform.position = foundPanels[i].gameObject.transform.position;
                        break;
                    }
                }
            }
        }
        
        //this is actually the change of background
        MoveLongBgIntoPosition();

        TurnOffAutoMoveToNextPanelFlag();
    }

    public void GreyOutPanel(bool isGrey) {
        PanelInfo[] foundPanels = Object.FindObjectsOfType<PanelInfo>();

        int count = 0;
        for(int i = 0; i < foundPanels.Length; i ++)
        {
            if(foundPanels[i].panelNum == panelNum) {

                if(foundPanels[i].panelSetNum == panelSetNum) {
                    if(foundPanels[i].greyOut == null) { return; }

                    //grey out the OTHER ONE, by turning it off - apply to normal and bgPanel
                    if(isGrey) {
                        foundPanels[i].greyOut.gameObject.SetActive(true);
                        if(foundPanels[i].bgPanelGreyOut != null) {
                            foundPanels[i].bgPanelGreyOut.gameObject.SetActive(true);
                        }
                        foundPanels[i].isDone = true;
                    }
                    else {
                        foundPanels[i].greyOut.gameObject.SetActive(false);
                        if(foundPanels[i].bgPanelGreyOut != null) {
                            foundPanels[i].bgPanelGreyOut.gameObject.SetActive(false);
                        }
                        foundPanels[i].ShowHideCharacter(1);
                    }

                    count++;
                    if(count == 2) {return;}
                }//end of panelset

            }//end of what panelnum is
        }
    }

    /*suppose there are 2 small panel, and 1 bg big screen. it will only work when the incoming panel pos.y is < 0 */
    public void MoveLongBgIntoPosition() {
        PanelInfo[] foundPanels = ReturnActualPanel(panelNum);

        for(int i = 0; i < foundPanels.Length; i ++) 
        {
            //end of line
            if(foundPanels[i] == null) {
                break;
            }

            if(foundPanels[i].gameObject.transform.position.y < 0 
            && foundPanels[i].longBg != null && foundPanels[i].longSprite != null) {
                
                //if it's behind curtain but has less than 40% chance, or just does not have it in general...
                if((foundPanels[i].isChanceLessThanShock && randomChance < Settings.Instance.shockChance)//<40
                    || !foundPanels[i].isChanceLessThanShock ) {
                    foundPanels[i].longBg.SetActive(true);
                    if(foundPanels[i].longBgSprRend == null){break;}
                    foundPanels[i].longBgSprRend.sprite = foundPanels[i].longSprite;

                    //move it up
                    float moveUpDist = 12.4f;
                    Vector3 newLocBg = new Vector3(foundPanels[i].longBg.transform.position.x, foundPanels[i].longBg.transform.position.y-moveUpDist, foundPanels[i].longBg.transform.position.z);
                    LeanTween.move(foundPanels[i].longBg, newLocBg, 0.6f)
                            .setEaseOutBack().setOvershoot(0.5f).setIgnoreTimeScale(true);
                    return;
                }
              
            }//end of line
        }
    }

    public void TurnOffAutoMoveToNextPanelFlag() {
        moveOntoNextPanel = false;
    }

    [YarnCommand("nextPanel")]
    public void TurnOnAutoMoveToNextPanelFlag() {
        moveOntoNextPanel = true;
    }

    public void AddHealthDebtEffect()
    {
        AddHealthDebtPanelSet[] healthDebtPanelSet = Object.FindObjectsOfType<AddHealthDebtPanelSet>();

        for(int i = 0; i < healthDebtPanelSet.Length; i ++)
        {
            healthDebtPanelSet[i].AddHealthDebt();
        }

    }

    public int FindMaxPanelsInPanelSet() {
        for(int i = 0; i < panelSetList.Length ; i ++)
        {
            if(panelSetList[i].sceneName == currentScene) {
                if(panelSetList[i].panelSetNum == panelSetNum) {
                    return panelSetList[i].panelList.Length;
                }
            }
        }
        return 0;
    }

    public SO_Panel ReturnPanel(int activeSet, int activeNum) {
        //scan through list
        for(int i = 0; i < panelSetList.Length; i ++)
        {
            if(panelSetList[i].sceneName == currentScene) {
                if(panelSetList[i].panelSetNum == activeSet) {
                    //find in list
                    for(int z = 0; z < panelSetList[i].panelList.Length; z ++)
                    {
                        if(panelSetList[i].panelList[z].panelNum == activeNum) {
                            return panelSetList[i].panelList[z];
                        }
                    }
                }
            }
        }
        return null;
    }

    /*playership position change...*/
    public PanelInfo[] ReturnActualPanel(int panelN) {
        PanelInfo[] foundPanels = Object.FindObjectsOfType<PanelInfo>();

        PanelInfo[] groupPanel = new PanelInfo[2];
        int count = 0;
        for(int i = 0; i < foundPanels.Length; i++)
        {
            if(foundPanels[i].panelNum == panelN) {
                if(foundPanels[i].panelSetNum == panelSetNum) {
                    groupPanel[count] = foundPanels[i];
                    count++;
                }
            }
        }

        if(groupPanel.Length != 0) {
            return groupPanel;
        }

        return null;
    }

    /*playership position change...*/
    public float ReturnPanelXLoc(int panelN) {
        PanelInfo[] foundPanels = Object.FindObjectsOfType<PanelInfo>();

        for(int i = 0; i < foundPanels.Length; i++)
        {
            if(foundPanels[i].panelNum == panelN) {
                if(foundPanels[i].panelSetNum == panelSetNum) {
                    return foundPanels[i].gameObject.transform.position.x;
                }
            }
        }
        return -100f;
    }
}
