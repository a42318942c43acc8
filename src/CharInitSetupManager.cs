/*
 * Steps through the character-setup panels in numeric order and collects the player's choices for
 * CharInitManager. After each scene load, every panel is asked to set itself up, and only the
 * current one activates. MoveOntoNextPanel then ends that panel and starts the next one. Once the
 * number passes the last panel, an OK button appears, and pressing it starts character creation.
 */
using Cinemachine;
using UnityEngine;

public class CharInitSetupManager : SingletonMonoBehaviour<CharInitSetupManager>
{
    [Header("Init UI Stuff")]
    public GameObject charInitOKButton;

    [Header("Misc")]
    public int currentPanel;
    public CharInitPanel[] panelList;

    private void Start()
    {
        ShowHideCharInitStageOkButton(false);
    }

    public void SetupNewScene()
    {
        for (int i = 0; i < panelList.Length; i++)
        {
            panelList[i].SetupPanel();
        }
    }

    /// <summary>
    /// Called by a panel's auto sequence, and by any other caller that advances the setup.
    /// </summary>
    public void MoveOntoNextPanel()
    {
        CharInitPanel tempPanel = GetCurrentPanel();
        if (tempPanel != null)
        {
            tempPanel.DeactivatePanel();
        }

        currentPanel += 1;

        // The end check compares against the list length, while lookup matches by panelNum.
        // Example: with panels numbered 0, 1 and 2, finishing panel 2 makes currentPanel 3, and
        // the OK button appears.
        if (currentPanel >= panelList.Length)
        {
            ShowHideCharInitStageOkButton(true);
            return;
        }

        tempPanel = GetCurrentPanel();

        if (tempPanel != null)
        {
            tempPanel.SetActivePanel();
        }
    }

    /// <summary>
    /// Linear search that returns the first panel with a matching number, or null when none
    /// matches. In that case nothing is deactivated or activated.
    /// </summary>
    public CharInitPanel GetCurrentPanel()
    {
        for (int i = 0; i < panelList.Length; i++)
        {
            if (panelList[i].panelNum == currentPanel)
            {
                return panelList[i];
            }
        }

        return null;
    }

    public void ShowHideCharInitStageOkButton(bool isShow)
    {
        if (isShow)
        {
            charInitOKButton.SetActive(true);

        }
        else
        {
            charInitOKButton.SetActive(false);
        }
    }

    public void OkToCharInit()
    {
        SoundManager.Instance.PlaySound("gameStart");
        ShowHideCharInitStageOkButton(false);
        CharInitManager.Instance.CharacterInit();
    }

    /// <summary>
    /// Case-sensitive command strings, one per choice button. Any other string is ignored and
    /// leaves earlier choices unchanged.
    /// </summary>
    public void SetPlayerChoice(string cmd)
    {
        switch (cmd)
        {
            case "rich":
                CharInitManager.Instance.initClass = ClassHier.Rich;
                break;
            case "poor":
                CharInitManager.Instance.initClass = ClassHier.Poor;
                break;
            case "male":
                CharInitManager.Instance.initGender = Gender.Male;
                break;
            case "female":
                CharInitManager.Instance.initGender = Gender.Female;
                break;
            case "light":
                CharInitManager.Instance.initSkin = Skintone.Light;
                break;
            case "dark":
                CharInitManager.Instance.initSkin = Skintone.Dark;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The subscription follows the component's enabled state, so a disabled manager does not react
    /// to scene loads.
    /// </summary>
    private void OnEnable()
    {
        EventHandler.AfterSceneLoadEvent += SetupNewScene;
    }

    private void OnDisable()
    {
        EventHandler.AfterSceneLoadEvent -= SetupNewScene;
    }
}
