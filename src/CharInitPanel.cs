/*
 * Drives one panel of a character-setup sequence made of numbered panels. Awake reads the panel
 * number from the object's name, finds the grey overlay, player and margin children, and puts the
 * panel in its idle state. CharInitSetupManager activates one panel at a time through SetupPanel
 * or SetActivePanel, and ends it with DeactivatePanel. A panel with an auto list flashes each
 * listed panel's grey overlay in turn, then asks the manager to advance by itself.
 */
using Cinemachine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharInitPanel : MonoBehaviour
{
    [Header("Info")]
    public int panelNum;
    public bool isActive;
    /// <summary>
    /// Set only by DeactivatePanel and never cleared here, so it marks a panel that has been
    /// passed.
    /// </summary>
    public bool isDone;

    [Header("Objects/Backgrounds/Colliders")]
    public GameObject player;
    public GameObject greyOut;
    public GameObject panelMargins;

    [Header("AutoPanel List")]
    public CharInitPanel[] autoPanelList;
    public bool isThisPartOfAutoSequence;

    private void Awake()
    {
        panelNum = int.Parse(gameObject.name);
        isActive = false;
        isDone = false;

        // Auto-sequence panels keep the greyOut, player and panelMargins references set in the
        // inspector; only panels without a list look them up by child name.
        if (autoPanelList.Length == 0)
        {
            // This search finds only active objects, so a child that is already inactive is not
            // picked up. If two children share a name, the last one found wins.
            Transform[] childTransforms = gameObject.transform.GetComponentsInChildren<Transform>();

            foreach (Transform child in childTransforms)
            {
                if (child.gameObject.name == "GreyOut")
                {
                    greyOut = child.gameObject;
                    greyOut.SetActive(true);
                }

                if (child.gameObject.name == "Player")
                {
                    player = child.gameObject;
                    player.SetActive(false);
                }

                if (child.gameObject.name == "PanelMargins")
                {
                    panelMargins = child.gameObject;
                    panelMargins.SetActive(false);
                }
            }
        }

        // Collider triggers stay off until this panel becomes the current one.
        ColliderNewPanel[] tempColliders = GetComponentsInChildren<ColliderNewPanel>();

        foreach (ColliderNewPanel colliderNewPanel in tempColliders)
        {
            colliderNewPanel.isWorking = false;
        }
    }

    /// <summary>
    /// Runs on every panel after a scene loads; only the panel whose number equals the manager's
    /// currentPanel activates.
    /// </summary>
    public void SetupPanel()
    {
        if (CharInitSetupManager.Instance.currentPanel == panelNum)
        {
            SetActivePanel();
        }
    }

    private void SetupAutoPanel()
    {
        AutoSeqChangeBg autoSeqChangeBg;

        for (int i = 0; i < autoPanelList.Length; i++)
        {
            autoSeqChangeBg = autoPanelList[i].gameObject.GetComponent<AutoSeqChangeBg>();

            if (autoSeqChangeBg != null)
            {
                autoSeqChangeBg.ChangeAutoSequenceBg();
            }
        }
    }

    /// <summary>
    /// Reverses the idle state set in Awake: shows the player and margins, removes the grey
    /// overlay, turns colliders on and lets movement start.
    /// </summary>
    public void SetActivePanel()
    {
        SetupAutoPanel();

        if (player != null)
        {
            player.SetActive(true);
        }

        if (greyOut != null)
        {
            greyOut.SetActive(false);
        }

        if (panelMargins != null)
        {
            panelMargins.SetActive(true);
        }

        ColliderNewPanel[] tempColliders = GetComponentsInChildren<ColliderNewPanel>();
        foreach (ColliderNewPanel colliderNewPanel in tempColliders)
        {
            colliderNewPanel.isWorking = true;
        }

        isActive = true;

        PlayerMoveAnim[] tempAnims = GetComponentsInChildren<PlayerMoveAnim>();

        foreach (PlayerMoveAnim playerMoveAnim in tempAnims)
        {
            playerMoveAnim.AllowMovement();
        }

        if (player != null)
        {
            PlayerMoveCont playerMoveCont = player.GetComponent<PlayerMoveCont>();

            if (playerMoveCont != null)
            {
                playerMoveCont.AllowMovement();
            }
        }

        // Rich characters walk the auto list from last to first; every other class walks it from
        // first to last.
        if (autoPanelList.Length != 0)
        {
            if (CharInitManager.Instance.initClass == ClassHier.Rich)
            {
                StartCoroutine(ActivateAutoPanelSeq(false));
            }
            else
            {
                StartCoroutine(ActivateAutoPanelSeq(true));
            }
        }
    }

    /// <summary>
    /// Each listed panel's overlay is lifted for 0.5 s and then restored. After a 0.15 s pause the
    /// manager advances. Example: 4 listed panels take 4 × 0.5 + 0.15 = 2.15 s.
    /// </summary>
    public IEnumerator ActivateAutoPanelSeq(bool countUp)
    {
        if (countUp == true)
        {
            for (int i = 0; i < autoPanelList.Length; i++)
            {
                CharInitPanel autoPanel = autoPanelList[i].GetComponent<CharInitPanel>();

                if (autoPanel != null && autoPanel.greyOut != null)
                {
                    autoPanel.greyOut.SetActive(false);
                }

                yield return new WaitForSeconds(0.5f);

                if (autoPanel != null && autoPanel.greyOut != null)
                {
                    autoPanel.greyOut.SetActive(true);
                }
            }
        }
        else
        {
            for (int i = autoPanelList.Length - 1; i >= 0; i--)
            {
                CharInitPanel autoPanel = autoPanelList[i].GetComponent<CharInitPanel>();

                if (autoPanel != null && autoPanel.greyOut != null)
                {
                    autoPanel.greyOut.SetActive(false);
                }

                yield return new WaitForSeconds(0.5f);

                if (autoPanel != null && autoPanel.greyOut != null)
                {
                    autoPanel.greyOut.SetActive(true);
                }
            }
        }

        yield return new WaitForSeconds(0.15f);
        CharInitSetupManager.Instance.MoveOntoNextPanel();
    }

    /// <summary>
    /// Ends the panel: stops player control, disables its collider, greys the panel out and turns
    /// off triggers and animations.
    /// </summary>
    public void DeactivatePanel()
    {
        if (player != null)
        {
            PlayerMoveCont playerMoveCont = player.GetComponent<PlayerMoveCont>();

            if (playerMoveCont != null)
            {
                playerMoveCont.StopMovement();
            }

            Collider2D playerCollider = player.GetComponent<Collider2D>();
            if (playerCollider != null)
            {
                playerCollider.enabled = false;
            }

            // The player is kept active, so a finished panel still shows its character after its
            // movement and collider are turned off.
            player.SetActive(true);
        }

        if (greyOut != null)
        {
            greyOut.SetActive(true);
        }

        if (panelMargins != null)
        {
            panelMargins.SetActive(false);
        }

        ColliderNewPanel[] tempColliders = GetComponentsInChildren<ColliderNewPanel>();
        foreach (ColliderNewPanel colliderNewPanel in tempColliders)
        {
            colliderNewPanel.isWorking = false;
        }

        PlayerMoveAnim[] tempAnims = GetComponentsInChildren<PlayerMoveAnim>();

        foreach (PlayerMoveAnim playerMoveAnim in tempAnims)
        {
            playerMoveAnim.StopMovement();
        }

        isActive = false;
        isDone = true;
    }
}
