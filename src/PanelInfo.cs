/*
 * Sets up one comic panel. Awake takes the panel's set and panel numbers from object names,
 * collects its child objects and change scripts, and hides the long background. SetupPanel, called
 * by PlayerSceneCont, picks the top or bottom character info held by GameManager and hands it to
 * the ChangePlayer, ChangePerson and ChangeBg scripts. If that side's character is dead it takes
 * the death path instead, hiding the characters and showing the death background. Awake has to run
 * before SetupPanel, because SetupPanel relies on the fields Awake fills.
 */
using Cinemachine;
using UnityEngine;

public class PanelInfo : MonoBehaviour
{
    [SerializeField]
    public int panelNum; //What panel Num this is
    [SerializeField]
    public int panelSetNum;
    [SerializeField]
    public GameObject greyOut; //Grey Out panels that has been beaten
    [SerializeField]
    public GameObject bgPanelGreyOut;

    /// <summary>
    /// Written by SetupPanel. True selects GameManager.topInfo for the background, and also for the
    /// characters when whichChar is none.
    /// </summary>
    public bool isTopChar;
    /// <summary>
    /// Read by SetupPanel: false shows the player character at alpha 0 and true at alpha 1. Nothing
    /// in this file sets it.
    /// </summary>
    public bool isDone;

    [Header("MC or OC Check")]
    public NonParallelCheck whichChar; //For NON-Parallel Comic; if the char what is showing on top or bottom

    [Header("Dice Roll Check")]
    public EventCheck nameOfIncident; //Setting dice roll event; if 0 won't run any dice roll events
    public DisasterCheck nameOfDisaster;
    public bool isSecretBranch; //Setting if the panel is affect by a secret event

    [Header("Status Change Notice")]
    public StatNotice statNotice; //Setting a status change notification; if != none will run UI to inform player of such changes

    [Header("Long Background")]
    public Sprite longSprite; //If setting a long background, input the sprite here

    [HideInInspector]
    public GameObject longBg; //For long bg turning on and off

    [HideInInspector]
    public SpriteRenderer longBgSprRend;

    [HideInInspector]
    public bool isChanceLessThanShock;

    [Header("SpecialFX")]
    public WeatherEffects weather;

    //Handle change scripts
    [Header("Change Scripts")]
    [HideInInspector]
    public ChangePlayer changePlayer;

    [HideInInspector]
    public ChangeBg changeBg;

    [HideInInspector]
    public ChangePerson[] changePerson;

    private void Awake()
    {
        //Setup the numbers for the panel names
        char[] tempArr = this.transform.parent.name.ToCharArray();
        // Only the first character of the parent's name is read, so a parent named "3Panels" gives
        // 3 and no set above 9 can be expressed. int.Parse throws if that character is not a
        // digit.
        panelSetNum = int.Parse(tempArr[0].ToString());
        // The object's whole name must be an integer, so "4" gives panel 4. Any other name makes
        // int.Parse throw, and the rest of Awake does not run.
        panelNum = int.Parse(this.gameObject.name);

        //Get greyOut for panel
        Transform[] tempTransformArr = this.gameObject.transform.GetComponentsInChildren<Transform>();
        for(int i = 0; i < tempTransformArr.Length; ++i)
        {
            if(tempTransformArr[i].name == "GreyOut")
            {
                greyOut = tempTransformArr[i].gameObject;
            }

            if(tempTransformArr[i].name == "StatNotice")
            {
                statNotice = tempTransformArr[i].gameObject.GetComponent<StatNotice>();
            }

            if(tempTransformArr[i].name == "BigBg")
            {
                longBg = tempTransformArr[i].gameObject;
                SpriteRenderer[] tempSprRendArr = longBg.GetComponentsInChildren<SpriteRenderer>();

                for(int j = 0; j < tempSprRendArr.Length; j++)
                {
                    longBgSprRend = tempSprRendArr[j];
                }

                Transform[] tempChildOfLongbg = longBg.transform.GetComponentsInChildren<Transform>();

                for(int k = 0; k < tempChildOfLongbg.Length; k++)
                {
                    if (tempChildOfLongbg[k].name == "PanelMask")
                    {
                        // GetChild(0) needs PanelMask to have at least one child, or Unity throws.
                        bgPanelGreyOut = tempChildOfLongbg[k].transform.GetChild(0).gameObject; //Get the first child
                    }
                }

                // The long background starts hidden. This runs before the lookups below, which
                // skip inactive objects by default, so scripts under BigBg are not picked up by
                // them.
                longBg.SetActive(false);
            }
        }

        //Get changeplayer and changebg scripts on the gameobject
        changePlayer = this.gameObject.transform.GetComponentInChildren<ChangePlayer>();
        changeBg = this.gameObject.transform.GetComponentInChildren<ChangeBg>();
        // Returns an empty array rather than null when there are none, so the loops over it then
        // do nothing.
        changePerson = this.gameObject.transform.GetComponentsInChildren<ChangePerson>();

        weather = this.gameObject.transform.GetComponentInChildren<WeatherEffects>();
    }

    //If first time entering this panel, setup whether it is player1 or player2
    public void SetupPanel()
    {
        //Only proceed if gameManager is in play
        PlayerSceneCont tempPlayerScene = GameObject.FindObjectOfType<PlayerSceneCont>();
        // With no PlayerSceneCont in the scene, the panel is left untouched.
        if (tempPlayerScene == null)
            return;

        //Check either top or bottom character
        if (tempPlayerScene.isParallelComic)
        {
            // The parent set's world y decides the side: above 0 is top. Exactly 0 or below counts
            // as bottom, as with the copies PlayerSceneCont places at bottomPanelSetY.
            if (this.gameObject.transform.parent.position.y > 0) //For Parallel Top/Bottom
            {
                isTopChar = true;
            }
            else
            {
                isTopChar = false;
            }
        }
        else
        {
            // In a non-parallel comic every panel gets the same side: top if topInfo holds the
            // main character, otherwise bottom.
            if (GameManager.Instance.topInfo.isMainChar) //For NON-Parallel
            {
                isTopChar = true;
            }
            else
            {
                isTopChar = false;
            }
        }

        // A dead character on this side overrides all the normal setup below.
        if (CheckPanelForDeath(isTopChar))
        {
            this.SetupPanelForDeath();
            return;
        }

        //Setup the player
        if (changePlayer != null)
        {
            // With whichChar none, the character comes from this panel's own side. Otherwise
            // MainChar picks whichever of top or bottom has isMainChar set, and any other value
            // picks the other one. For example, topInfo.isMainChar false with MainChar gives
            // bottomInfo.
            if (whichChar == NonParallelCheck.none) //For Parallel Top/Bottom
            {
                if (isTopChar)
                {
                    changePlayer.SetupMC(GameManager.Instance.topInfo);
                }
                else
                {
                    changePlayer.SetupMC(GameManager.Instance.bottomInfo);
                }
            }
            else //For NON-Parallel
            {
                if (GameManager.Instance.topInfo.isMainChar)
                {
                    if (whichChar == NonParallelCheck.MainChar)
                    {
                        changePlayer.SetupMC(GameManager.Instance.topInfo);
                    }
                    else
                    {
                        changePlayer.SetupMC(GameManager.Instance.bottomInfo);
                    }
                }
                else
                {
                    if (whichChar == NonParallelCheck.MainChar)
                    {
                        changePlayer.SetupMC(GameManager.Instance.bottomInfo);
                    }
                    else
                    {
                        changePlayer.SetupMC(GameManager.Instance.topInfo);
                    }
                }
            }

            // Alpha 0 hides the player character on panels not yet done; alpha 1 shows it.
            if (isDone == false) 
            {
                changePlayer.ShowHideCharacter(0f);
            }
            else
            {
                changePlayer.ShowHideCharacter(1f);
            }
        }

        //Setup npc if there is
        if (changePerson != null)
        {
            for (int i = 0; i < changePerson.Length; i++)
            {
                // NPCs follow the same side choice as the player character above.
                if (whichChar == NonParallelCheck.none)
                {
                    if (isTopChar)
                    {
                        changePerson[i].SetupPerson(GameManager.Instance.topInfo);
                    }
                    else
                    {
                        changePerson[i].SetupPerson(GameManager.Instance.bottomInfo);
                    }
                }
                else
                {
                    if (GameManager.Instance.topInfo.isMainChar)
                    {
                        if (whichChar == NonParallelCheck.MainChar)
                        {
                            changePerson[i].SetupPerson(GameManager.Instance.topInfo);
                        }
                        else
                        {
                            changePerson[i].SetupPerson(GameManager.Instance.bottomInfo);
                        }
                    }
                    else
                    {
                        if (whichChar == NonParallelCheck.MainChar)
                        {
                            changePerson[i].SetupPerson(GameManager.Instance.bottomInfo);
                        }
                        else
                        {
                            changePerson[i].SetupPerson(GameManager.Instance.topInfo);
                        }
                    }
                }
            }
        }

        //Setup Bg
        if (changeBg != null)
        {
            // The background always follows isTopChar and ignores whichChar.
            if (isTopChar)
            {
                changeBg.SetupBg(GameManager.Instance.topInfo);
            }
            else
            {
                changeBg.SetupBg(GameManager.Instance.bottomInfo);
            }
        }

        //Setup weather to turn off
        if(weather != null)
        {
            // Weather starts stopped: only its movement flag is cleared, and its sprite stays.
            weather.TurnOffWeather();
        }
    }

    /// <summary>
    /// Passes the alpha straight to ChangePlayer, and does nothing on a panel without one.
    /// </summary>
    public void ShowHideCharacter(float alphaNum)
    {
        if (changePlayer == null)
            return;

        changePlayer.ShowHideCharacter(alphaNum);
    }

    /// <summary>
    /// Forwards the flag to this panel's StatNotice; without one the call is dropped.
    /// </summary>
    public void ActivateStatusNotice(string triggerFlag)
    {
        if(statNotice != null)
        {
             statNotice.ActivateNotice(triggerFlag);
        }
    }

    /// <summary>
    /// The parameter shadows the isTopChar field, so the caller chooses which side's isDead flag is
    /// read.
    /// </summary>
    private bool CheckPanelForDeath(bool isTopChar)
    {
        if (isTopChar && GameManager.Instance.topInfo.isDead == true)
        {
            return true;
        }

        if(isTopChar == false && GameManager.Instance.bottomInfo.isDead == true)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Also callable directly. It never reads isTopChar: it hides the player and every NPC, then
    /// lets ChangeBg set up its death panel.
    /// </summary>
    public void SetupPanelForDeath()
    {
        if (changePlayer != null)
        {
            changePlayer.ShowHideCharacter(0f);
        }

        if(changePerson != null)
        {
            for(int i = 0; i < changePerson.Length; ++i)
            {
                changePerson[i].ShowHideCharacter(0f);
            }
        }

        if(changeBg != null)
        {
            changeBg.SetupDeathPanel();
        }

        if(weather != null)
        {
            weather.TurnOffWeather();
        }
    }
}
