/*
 * Drives the game's UI: the name-entry and test character-choice screens, the dice-roll panel, the
 * character odds menu and the restart prompt. Start runs InitUI and then StartGame, which read
 * SaveManager.dataInfo, so the stored name appears only if SaveManager has already loaded it. A
 * dice roll goes through SetupDiceRoll, then ShowDiceRollResults, which animates the slider up to
 * GameManager.randomChance and reveals the end button. HideDiceRollResults then closes the panel
 * and tells GameManager to move to the next panel. Fades and scene changes go through
 * SceneControllerManager and GameManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : SingletonMonoBehaviour<UIManager>
{
    [Header("Testing - Char Init Menu")]
    [SerializeField] public TMP_InputField charNameTxt;
    [SerializeField] public TextMeshProUGUI charClassTxt;
    [SerializeField] public TextMeshProUGUI charGenderTxt;
    [SerializeField] public TextMeshProUGUI charSkinTxt;

    [Header("Insert Char Name Screen")]
    public GameObject enterNameScreen;
    public TMP_InputField charNameTxtArea;
    public GameObject enterNameOKButton;
    public GameObject playerDoodle;

    public GameObject openingTitle;

    [Header("Dice Roll Characters")]
    [SerializeField] public Image topFace;
    [SerializeField] public Image topHair;
    [SerializeField] public Image topBody;
    [SerializeField] public TextMeshProUGUI topName;
    [SerializeField] public Image botFace;
    [SerializeField] public Image botHair;
    [SerializeField] public Image botBody;
    [SerializeField] public TextMeshProUGUI botName;

    [Header("Dice Roll Char Sprites")]
    [SerializeField] public Sprite charFHair;
    [SerializeField] public Sprite charMHair;
    [SerializeField] public Sprite charFBody;
    [SerializeField] public Sprite charMBody;
    [SerializeField] public Sprite charNBBody;

    [Header("Dice Roll Info")]
    [SerializeField] public TextMeshProUGUI diceRollLabel;
    [SerializeField] public GameObject uiDiceRoll;
    [SerializeField] public TextMeshProUGUI diceRollOutcome;
    [SerializeField] public Slider diceRollSlider;
    [SerializeField] public GameObject rollDiceButton;
    [SerializeField] public Sprite rollDiceNormal;
    [SerializeField] public Sprite rollDiceDisplay;
    [SerializeField] public GameObject endRollButton;

    [Header("Dice Roll Info")]
    public DiceBar topDiceBar;
    public DiceBar botDiceBar;

    [Header("End Screen Prompt")]
    public GameObject restartGamePrompt;

    // Start is called before the first frame update
    void Start()
    {
        InitUI();
        StartGame();
    }

    public void StartGame()
    {
        // testCharChoose decides between the test menu and the normal name-entry screen, and only
        // one of the two is shown.
        if(TestManager.Instance.testCharChoose)
        {
            CharInitManager.Instance.testCharChoose.SetActive(true);
            enterNameScreen.SetActive(false);
        }
        else
        {
            CharInitManager.Instance.testCharChoose.SetActive(false);
            enterNameScreen.SetActive(true);
            enterNameOKButton.SetActive(true);
            playerDoodle.SetActive(true);
            // Pre-fills the name box with the saved name. The opening title appears only when the
            // save records a completed playthrough.
            charNameTxtArea.text = SaveManager.Instance.dataInfo.playerName;
        
            if(SaveManager.Instance.dataInfo.hasCompletedOnce)
            {
                openingTitle.SetActive(true);
            }
            else
            {
                openingTitle.SetActive(false);
            }
        }
    }

    public void InitUI()
    {
        // The test labels start at Rich, Male and Light. SwitchButton later parses these label
        // strings back into enum values, so they must hold exact enum names.
        charNameTxt.text = SaveManager.Instance.dataInfo.playerName;
        charClassTxt.text = ClassHier.Rich.ToString();
        charGenderTxt.text = Gender.Male.ToString();
        charSkinTxt.text = Skintone.Light.ToString();

        uiDiceRoll.SetActive(false);

        UIManager.Instance.restartGamePrompt.SetActive(false);
    }

    public void ResetGameAfterGameEnds()
    {
        // The order matters here: the completion state is saved before ResetAll clears the game.
        // The scene then switches to charCreate, and StartGame reopens the entry screens for a new
        // run.
        SoundManager.Instance.PlaySound("gameStart");
        GameManager.Instance.SaveGamePlayedOnce();
        GameManager.Instance.ResetAll();
        GameManager.Instance.ChangeScene("charCreate");
        StartGame();
    }

    public void ScreenFadeForOpeningScreen()
    {
        // Clicks are ignored while a fade is running. The OK button is also hidden before the
        // coroutine starts, so overlapping fades cannot begin.
        if(SceneControllerManager.Instance.isFading) return;

        SoundManager.Instance.PlaySound("gameStart");
        // The typed name is handed to CharInitManager before the fade, while the input field is
        // still visible.
        CharInitManager.Instance.playerName = charNameTxtArea.text;
        enterNameOKButton.SetActive(false);
        StartCoroutine(ScreenFadeForOpeningScreenCont());
    }

    private IEnumerator ScreenFadeForOpeningScreenCont()
    {
        // Each Fade is awaited through yield return StartCoroutine, so the name screen is swapped
        // out between the two fades. The elevator music starts 0.5 seconds after the second fade
        // ends.
        yield return StartCoroutine(SceneControllerManager.Instance.Fade(1));
        yield return new WaitForSeconds(0.1f);
        enterNameScreen.SetActive(false);

        yield return StartCoroutine(SceneControllerManager.Instance.Fade(0));
        playerDoodle.SetActive(false);

        yield return new WaitForSeconds(0.5f);
        SoundManager.Instance.PlayBGM("opElevator");
    }

    /// <summary>
    /// whichButton values 0, 1 and 2 cycle the class, gender and skintone labels, and any other
    /// value does nothing. Each case parses the label, moves to the next enum value and wraps to
    /// the first after the last.
    /// </summary>
    public void SwitchButton(int whichButton)
    {
        switch(whichButton)
        {
            case 0:
                // Enum.Parse throws if the label text is not an exact ClassHier name.
                ClassHier classCurr = (ClassHier) Enum.Parse(typeof(ClassHier), charClassTxt.text);
                // This compares the next index with the last index. For a three-member enum at
                // value 2, the sum 3 is greater than 2, so it wraps to 0. This relies on the
                // values running from 0 to Length-1 with no gaps.
                if((int) classCurr + 1> Enum.GetValues(typeof(ClassHier)).Length - 1) 
                {
                    classCurr = 0;
                }
                else
                {
                    classCurr++;
                }
                charClassTxt.text = classCurr.ToString();
                break;
            case 1:
                Gender genderCurr = (Gender) Enum.Parse(typeof(Gender), charGenderTxt.text);
                if((int) genderCurr + 1> Enum.GetValues(typeof(Gender)).Length - 1) 
                {
                    genderCurr = 0;
                }
                else
                {
                    genderCurr++;
                }
                charGenderTxt.text = genderCurr.ToString();
                break;
            case 2:
                Skintone skinCurr = (Skintone) Enum.Parse(typeof(Skintone), charSkinTxt.text);
                if((int) skinCurr + 1> Enum.GetValues(typeof(Skintone)).Length - 1) 
                {
                    skinCurr = 0;
                }
                else
                {
                    skinCurr++;
                }
                charSkinTxt.text = skinCurr.ToString();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Any gender other than Male or Female leaves the label unchanged.
    /// </summary>
    private void SetCharSex(Gender genderInfo, TextMeshProUGUI label)
    {
        if(genderInfo == Gender.Male) label.text = "M";
        if(genderInfo == Gender.Female) label.text = "F";
    }

    /// <summary>
    /// Resets the panel for a fresh roll: the button is enabled with its normal sprite, the prompt
    /// is shown at size 32 and the slider is set to 0. The end button stays hidden until the
    /// results have played.
    /// </summary>
    public void SetupDiceRoll()
    {
        uiDiceRoll.SetActive(true);

        rollDiceButton.SetActive(true);
        Button button = rollDiceButton.GetComponent<Button>();
        button.interactable = true;
        button.GetComponent<Image>().sprite = rollDiceNormal;
        diceRollOutcome.text = "Press to Roll Dice";
        diceRollOutcome.color = new Color(0, 0, 0, 1);
        diceRollOutcome.fontSize = 32;
        diceRollSlider.value = 0;
        endRollButton.SetActive(false);
    }

    public IEnumerator ShowDiceRollResults()
    {
        // Switches the button to its display sprite and shows the rolled number in large text
        // before the slider animates.
        rollDiceButton.GetComponent<Image>().sprite = rollDiceDisplay;
        diceRollOutcome.fontSize = 72;
        diceRollOutcome.color = new Color(255, 255, 255, 1);
        diceRollOutcome.text = GameManager.Instance.randomChance.ToString();

        diceRollSlider.value = 0;
        // The slider rises by one per step, with a 0.007-second wait each time. A roll of 50
        // therefore takes 50 steps, about 0.35 seconds or longer, because each wait lasts at least
        // one frame.
        while(diceRollSlider.value < GameManager.Instance.randomChance)
        {
            diceRollSlider.value++;
            yield return new WaitForSeconds(0.007f);
        }
        yield return new WaitForSeconds(0.01f);
        // The end button appears only after the animation, so HideDiceRollResults cannot be
        // reached through it any earlier.
        endRollButton.SetActive(true);
    }

    public void HideRollDiceButton()
    {
        Button button = rollDiceButton.GetComponent<Button>();
        // The roll button stays visible but stops taking clicks once a roll has been made.
        button.interactable = false;
    }

    public void HideDiceRollResults()
    {
        SoundManager.Instance.PlaySound("diceBeep");
        uiDiceRoll.SetActive(false);
        // The auto-move flag is set before MoveToNextPanelInPanelSet, so the move happens with the
        // flag already on.
        GameManager.Instance.TurnOnAutoMoveToNextPanelFlag();
        GameManager.Instance.MoveToNextPanelInPanelSet();
    }

    public void SetupCharOddsMenu()
    {
        // Fills the odds menu from both GameManager characters: names, name backgrounds, face and
        // hair tints, and sprites chosen by gender.
        topName.text = GameManager.Instance.topInfo.charName;
        botName.text = GameManager.Instance.bottomInfo.charName;

        // GetComponentInParent returns the nearest Image at or above the name label, and that
        // Image is tinted as its background. The main character gets a fixed Color32 and the other
        // character gets black.
        Image topBg = topName.GetComponentInParent<Image>();
        if(GameManager.Instance.topInfo.isMainChar)
        {
            topBg.color = new Color32(141, 7, 7, 255);
        }
        else
        {
            topBg.color = new Color(0, 0, 0, 255);
        }

        Image botBg = botName.GetComponentInParent<Image>();
        if(GameManager.Instance.bottomInfo.isMainChar)
        {
            botBg.color = new Color32(141, 7, 7, 255);
        }
        else
        {
            botBg.color = new Color(0, 0, 0, 255);
        }

        CharacterInfo topInfo = GameManager.Instance.topInfo;
        
        // charSkin picks the light or dark palettes on GameManager, and skinColor and hairColor
        // index into them. An index past the end of a list throws.
        if(topInfo.charSkin == Skintone.Light)
        {
            topFace.color = GameManager.Instance.lightSkinOptions[topInfo.skinColor];
            topHair.color = GameManager.Instance.lightHairOptions[topInfo.hairColor];
        }
        else
        {
            topFace.color = GameManager.Instance.darkSkinOptions[topInfo.skinColor];
            topHair.color = GameManager.Instance.darkHairOptions[topInfo.hairColor];
        }

        CharacterInfo botInfo = GameManager.Instance.bottomInfo;
        if(botInfo.charSkin == Skintone.Light)
        {
            botFace.color = GameManager.Instance.lightSkinOptions[botInfo.skinColor];
            botHair.color = GameManager.Instance.lightHairOptions[botInfo.hairColor];
        }
        else
        {
            botFace.color = GameManager.Instance.darkSkinOptions[botInfo.skinColor];
            botHair.color = GameManager.Instance.darkHairOptions[botInfo.hairColor];
        }

        // Every non-Male character gets the female hair and body here.
        if(topInfo.charGender == Gender.Male)
        {
            topBody.sprite = charMBody;
            topHair.sprite = charMHair;
        }
        else
        {
            topBody.sprite = charFBody;
            topHair.sprite = charFHair;
        }
        if(botInfo.charGender == Gender.Male)
        {
            botBody.sprite = charMBody;
            botHair.sprite = charMHair;
        }
        else
        {
            botBody.sprite = charFBody;
            botHair.sprite = charFHair;
        }

        // The non-binary check replaces only the body, so a non-binary character keeps the hair
        // chosen by gender.
        if(topInfo.isNonBinary)
        {
            topBody.sprite = charNBBody;
        }
        if(botInfo.isNonBinary)
        {
            botBody.sprite = charNBBody;
        }
    }

    public void SetupOddsMenu(PanelInfo diceRoll)
    {
        // Both bars get the same PanelInfo, and each DiceBar's SetBar decides what it shows from
        // it.
        topDiceBar.SetBar(diceRoll);
        botDiceBar.SetBar(diceRoll);
    }
}
