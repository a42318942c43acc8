/*
 * Prepares every panel in a scene and reruns panel setup when the story branches. While enabled,
 * it runs SetupNewScene on AfterSceneLoadEvent. That method resets GameManager's panel position,
 * clones the panel sets below for a parallel comic, calls SetupPanel on each PanelInfo, then
 * advances to the next panel. The branching and death methods rerun SetupPanel only from a given
 * position onward, and each setup pass ends with AddHealthDebtEffect.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerSceneCont : MonoBehaviour
{
    [Header("PanelSet List")]
    public GameObject[] panelSetCopy;

    [Header("Parallel Top/Bottom comic")]
    public bool isParallelComic;

    private void OnEnable()
    {
        EventHandler.AfterSceneLoadEvent += this.SetupNewScene;
    }

    private void OnDisable()
    {
        EventHandler.AfterSceneLoadEvent -= this.SetupNewScene;
    }

    public void OnTriggerEnter2D(Collider2D collider)
    {
        // Matched by name, so only an object named exactly AutoStartDialogue starts dialogue.
        if(collider.gameObject.name == "AutoStartDialogue")
        {
            AutoStartDialogue tempAutoStart = collider.gameObject.GetComponent<AutoStartDialogue>();

            if(tempAutoStart != null && tempAutoStart.isDone == false)
            {
                // The dialogue comes from the panel GameManager is currently on, not from the
                // trigger.
                SO_Panel tempPanel = GameManager.Instance.ReturnPanel(GameManager.Instance.panelSetNum, GameManager.Instance.panelNum);

                if (tempPanel == null)
                    return;

                GameManager.Instance.playerInteract = tempPanel.dialogueStart;
                GameManager.Instance.RunDialogue();

                // Marked done only after the dialogue runs, so each trigger fires once. If the
                // panel lookup was null, the trigger stays unmarked and can fire on a later entry.
                tempAutoStart.isDone = true;
            }
        }
    }

    private void DuplicatePanelSet()
    {
        if (panelSetCopy.Length == 0)
            return;

        for(int i = 0; i < panelSetCopy.Length; ++i)
        {
            // Each copy keeps its x and sits at y = GameManager.bottomPanelSetY. Since that is below 0, SetupPanel
            // treats its panels as bottom-side.
            GameObject.Instantiate(panelSetCopy[i], new Vector3(panelSetCopy[i].transform.position.x, GameManager.bottomPanelSetY, 0), panelSetCopy[i].transform.rotation);
        }
    }

    public void SetupNewScene()
    {
        GameManager.Instance.panelSetNum = 0;
        GameManager.Instance.panelNum = -1;

        if(isParallelComic)
        {
            // Copies are made before SetupPanelInfo. Instantiate runs Awake on active clones right
            // away, so their numbers are already parsed when FindObjectsOfType collects them.
            DuplicatePanelSet();
        }
        
        SetupPanelInfo();

        // The move to the first panel is requested only after every panel is set up.
        GameManager.Instance.moveOntoNextPanel = true;
        GameManager.Instance.MoveToNextPanelInPanelSet();
    }

    //Setup all panels in the scene
    public void SetupPanelInfo()
    {
        PanelInfo[] bgPanelArr = GameObject.FindObjectsOfType<PanelInfo>();
        for (int i = 0; i < bgPanelArr.Length; ++i)
        {
            bgPanelArr[i].SetupPanel();
        }

        GameManager.Instance.AddHealthDebtEffect();
    }

    public void SetupFuturePanelsForBranching(EventCheck branching, int startingPanelSet, int startingPanel)
    {
        PanelInfo[] bgPanelArr = GameObject.FindObjectsOfType<PanelInfo>();
        for (int i = 0; i < bgPanelArr.Length; ++i)
        {
            // Keeps panels at or after the start. With set 1 and panel 3, panels 1-3, 1-4 and all
            // of set 2 qualify, but 1-2 and set 0 do not.
            if ((bgPanelArr[i].panelSetNum == startingPanelSet && bgPanelArr[i].panelNum >= startingPanel) || (bgPanelArr[i].panelSetNum > startingPanelSet))
            {
                // Only panels whose ChangeBg is tagged with this branching are set up again.
                if (bgPanelArr[i].changeBg != null && bgPanelArr[i].changeBg.branching == branching)
                {
                    bgPanelArr[i].SetupPanel();
                }
            }
        }

        GameManager.Instance.AddHealthDebtEffect();
    }

    public void SetupDisasterBranching(DisasterCheck disaster, int startingPanelSet, int startingPanel)
    {
        PanelInfo[] bgPanelArr = GameObject.FindObjectsOfType<PanelInfo>();
        for (int i = 0; i < bgPanelArr.Length; ++i)
        {
            if ((bgPanelArr[i].panelSetNum == startingPanelSet && bgPanelArr[i].panelNum >= startingPanel) || (bgPanelArr[i].panelSetNum > startingPanelSet))
            {
                // Uses the same range as above, filtered by the ChangeBg's disaster value instead.
                if (bgPanelArr[i].changeBg != null && bgPanelArr[i].changeBg.disaster == disaster)
                {
                    bgPanelArr[i].SetupPanel();
                }
            }
        }

        GameManager.Instance.AddHealthDebtEffect();
    }

    /// <summary>
    /// Scans the same range, but skips every panel in range that has a ChangeBg.
    /// </summary>
    public void SetupPanelDeath(int startingPanelSet, int startingPanel)
    {
        PanelInfo[] bgPanelArr = GameObject.FindObjectsOfType<PanelInfo>();
        for (int i = 0; i < bgPanelArr.Length; ++i)
        {
            if ((bgPanelArr[i].panelSetNum == startingPanelSet && bgPanelArr[i].panelNum >= startingPanel) || (bgPanelArr[i].panelSetNum > startingPanelSet))
            {
                if(bgPanelArr[i].changeBg != null)
                {
                    continue;
                }

                // SetupPanel itself sends a panel whose side is dead down its death path.
                bgPanelArr[i].SetupPanel();
            }
        }

        GameManager.Instance.AddHealthDebtEffect();
    }    
}
