/*
 * Builds the two-panel ending screen and plays its closing sequence. After each scene load,
 * SetupFinalScene fills the top panel from GameManager.topInfo and the bottom one from bottomInfo.
 * It picks a background, optional family sprites and main-character sprites by disaster and class,
 * then starts the end-screen dialogue. That dialogue drives the rest through the floorBreak Yarn
 * command, which plays a floor animation and starts a coroutine that drops the panels of poor
 * characters, fades the screen and shows the restart prompt. Both steps read the same two
 * CharacterInfo objects, so these must hold the final values before the scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Yarn.Unity;

public class FinalSceneSetup : MonoBehaviour
{
    /// <summary>
    /// The main-character renderers are always filled; the family face and hair only for poor
    /// characters in the earthquake and pandemic endings.
    /// </summary>
    [Header("TopPanel-SprRend")]
    [SerializeField] SpriteRenderer topBg;
    [SerializeField] SpriteRenderer topFamilyFace;
    [SerializeField] SpriteRenderer topFamilyBody;
    [SerializeField] SpriteRenderer topFamilyHair;
    [SerializeField] SpriteRenderer topMCFace;
    [SerializeField] SpriteRenderer topMCBody;
    [SerializeField] SpriteRenderer topMCHair;

    /// <summary>
    /// Same layout as the top panel, filled from GameManager.bottomInfo.
    /// </summary>
    [Header("BottomPanel-SprRend")]
    [SerializeField] SpriteRenderer bottomBg;
    [SerializeField] SpriteRenderer bottomFamilyFace;
    [SerializeField] SpriteRenderer bottomFamilyBody;
    [SerializeField] SpriteRenderer bottomFamilyHair;
    [SerializeField] SpriteRenderer bottomMCFace;
    [SerializeField] SpriteRenderer bottomMCBody;
    [SerializeField] SpriteRenderer bottomMCHair;

    /// <summary>
    /// Each asset holds a richBg and a poorBg sprite, and the character's class decides which one
    /// goes on the panel.
    /// </summary>
    [Header("Backgrounds")]
    [SerializeField] SO_Backgrounds flood_bg;
    [SerializeField] SO_Backgrounds quake_bg;
    [SerializeField] SO_Backgrounds acc_bg;
    [SerializeField] SO_Backgrounds pandemic_bg;

    /// <summary>
    /// Only the poor earthquake and poor pandemic endings use these, and only their face and hair
    /// sprites are read.
    /// </summary>
    [Header("Family Sprites")]
    [SerializeField] SO_Person poor_quake_fam;
    [SerializeField] SO_Person poor_pandemic_fam;

    /// <summary>
    /// One sprite set per class and disaster pair, passed to LooksManager.SetupPlayerAppearance
    /// with the panel's face, hair and body renderers.
    /// </summary>
    [Header("MC Sprites")]
    [SerializeField] SO_MC_Sprites rich_flood_mc;
    [SerializeField] SO_MC_Sprites rich_quake_mc;
    [SerializeField] SO_MC_Sprites rich_acc_mc;
    [SerializeField] SO_MC_Sprites rich_pandemic_mc;
    [SerializeField] SO_MC_Sprites poor_flood_mc;
    [SerializeField] SO_MC_Sprites poor_quake_mc;
    [SerializeField] SO_MC_Sprites poor_acc_mc;
    [SerializeField] SO_MC_Sprites poor_pandemic_mc;

    /// <summary>
    /// SetupFinalScene keeps these inactive until floorBreak turns them on.
    /// </summary>
    [Header("Animators")]
    [SerializeField] Animator topAnim;
    [SerializeField] Animator botAnim;

    /// <summary>
    /// Whole panel objects that the coroutine moves downward for poor characters.
    /// </summary>
    [Header("End Screen Panels")]
    [SerializeField] GameObject gamePanelTop;
    [SerializeField] GameObject gamePanelBottom;

    /// <summary>
    /// While this object is active, the ending is rebuilt each time AfterSceneLoadEvent fires;
    /// OnDisable removes the handler so a disabled object does not rebuild the panels.
    /// </summary>
    private void OnEnable()
    {
        EventHandler.AfterSceneLoadEvent += SetupFinalScene;
    }

    private void OnDisable()
    {
        EventHandler.AfterSceneLoadEvent -= SetupFinalScene;
    }

    /// <summary>
    /// Yarn dialogue calls this as floorBreak with one argument: "top" selects the top animator,
    /// and any other text selects the bottom one. Both animator objects are switched on, but only
    /// the chosen one gets new bools: a rich character's floor cracks and a poor character's floor
    /// breaks. Each call starts its own WaitForPanelToFall coroutine.
    /// </summary>
    [YarnCommand("floorBreak")]
    public void TriggerAnim(string whichBreak)
    {
        topAnim.gameObject.SetActive(true);
        botAnim.gameObject.SetActive(true);

        if (whichBreak == "top")
        {
            if (GameManager.Instance.topInfo.charClass == ClassHier.Rich)
            {
                topAnim.SetBool("FloorCracks", true);
                topAnim.SetBool("FloorBreaks", false);
            }
            else
            {
                topAnim.SetBool("FloorCracks", false);
                topAnim.SetBool("FloorBreaks", true);
            }
        }
        else
        {
            if (GameManager.Instance.bottomInfo.charClass == ClassHier.Rich)
            {
                botAnim.SetBool("FloorCracks", true);
                botAnim.SetBool("FloorBreaks", false);
            }
            else
            {
                botAnim.SetBool("FloorCracks", false);
                botAnim.SetBool("FloorBreaks", true);
            }
        }

        StartCoroutine(WaitForPanelToFall());
    }

    /// <summary>
    /// Runs the timed ending and looks at both characters, not at which floor broke. Every poor
    /// panel is tweened down after a 3 second delay, and the falling sound plays once if either
    /// character is poor. Then it waits 5 seconds if both are rich or 6 otherwise, waits for
    /// SceneControllerManager.Fade(1f) to finish, waits one more second and shows the restart
    /// prompt. With two rich characters that is 3 + 5 + fade + 1 seconds after the command.
    /// </summary>
    IEnumerator WaitForPanelToFall()
    {
        if (GameManager.Instance.topInfo.charClass == ClassHier.Poor)
        {
            // The target is 18 units below this component's own y, not the panel's. With the 3 s
            // delay and a 1.5 s easeOutBack tween, the top panel settles about 4.5 s after the
            // command.
            LeanTween.moveY(gamePanelTop, transform.position.y - 18f, 1.5f).setEase(LeanTweenType.easeOutBack).setDelay(3f);
        }
        if (GameManager.Instance.bottomInfo.charClass == ClassHier.Poor)
        {
            // The bottom panel moves to 13 units below this component's y over 2 s and settles
            // about 5 s after the command.
            LeanTween.moveY(gamePanelBottom, transform.position.y - 13f, 2f).setEase(LeanTweenType.easeOutBack).setDelay(3f);
        }
        // This wait matches the tween delay, so the sound below starts as the panels begin to
        // drop.
        yield return new WaitForSeconds(3f);

        if (GameManager.Instance.topInfo.charClass == ClassHier.Poor || GameManager.Instance.bottomInfo.charClass == ClassHier.Poor)
        {
            SoundManager.Instance.PlaySound("fallingSound");
        }

        // A poor character adds a second here, so the fade starts 9 s after the command instead of
        // 8 s; the slower bottom tween has already ended at 5 s in either case.
        if (GameManager.Instance.topInfo.charClass == ClassHier.Rich && GameManager.Instance.bottomInfo.charClass == ClassHier.Rich)
        {
            yield return new WaitForSeconds(5f);
        }
        else
        {
            yield return new WaitForSeconds(6f);
        }

        // Yielding the nested coroutine holds this one until the fade completes, so the prompt
        // appears only after a fully faded screen and one more second.
        yield return StartCoroutine(SceneControllerManager.Instance.Fade(1f));

        yield return new WaitForSeconds(1f);

        UIManager.Instance.restartGamePrompt.SetActive(true);
    }

    /// <summary>
    /// Both panels are built and the animators hidden before the interaction key is set to
    /// "EndScreen" and RunDialogue is called, so the dialogue starts on a finished screen. The key
    /// is cleared first and stays empty while the panels are built.
    /// </summary>
    private void SetupFinalScene()
    {
        GameManager.Instance.playerInteract = "";

        SetupFinalScenePanels(GameManager.Instance.topInfo, true);
        SetupFinalScenePanels(GameManager.Instance.bottomInfo, false);

        topAnim.gameObject.SetActive(false);
        botAnim.gameObject.SetActive(false);

        GameManager.Instance.playerInteract = "EndScreen";
        GameManager.Instance.RunDialogue();
    }

    /// <summary>
    /// Fills one panel from one character, with isTop choosing the top or bottom renderers. Each
    /// case sets the background from that disaster's asset, then passes the matching class sprite
    /// set to SetupPlayerAppearance and tints face and hair from charInfo. A finalDisaster outside
    /// the four cases leaves the panel untouched.
    /// </summary>
    void SetupFinalScenePanels(CharacterInfo charInfo, bool isTop)
    {
        switch (charInfo.finalDisaster)
        {
            case DisasterChosen.Flood:
                // Rich gets richBg; any other class gets poorBg.
                if (charInfo.charClass == ClassHier.Rich)
                {
                    if (isTop)
                    {
                        topBg.sprite = flood_bg.richBg;
                    }
                    else
                    {
                        bottomBg.sprite = flood_bg.richBg;
                    }
                }
                else
                {
                    if (isTop)
                    {
                        topBg.sprite = flood_bg.poorBg;
                    }
                    else
                    {
                        bottomBg.sprite = flood_bg.poorBg;
                    }
                }

                // The flood ending shows no family sprites, so only the main-character renderers
                // change.
                if (isTop)
                {
                    if (charInfo.charClass == ClassHier.Rich)
                    {
                        LooksManager.Instance.SetupPlayerAppearance(charInfo, rich_flood_mc, topMCFace, topMCHair, topMCBody);
                    }
                    else
                    {
                        LooksManager.Instance.SetupPlayerAppearance(charInfo, poor_flood_mc, topMCFace, topMCHair, topMCBody);
                    }

                    // Tinting comes after SetupPlayerAppearance, which receives the same face and
                    // hair renderers.
                    LooksManager.Instance.TintFaceHair(charInfo, topMCFace, topMCHair);
                }
                else
                {
                    if (charInfo.charClass == ClassHier.Rich)
                    {
                        LooksManager.Instance.SetupPlayerAppearance(charInfo, rich_flood_mc, bottomMCFace, bottomMCHair, bottomMCBody);
                    }
                    else
                    {
                        LooksManager.Instance.SetupPlayerAppearance(charInfo, poor_flood_mc, bottomMCFace, bottomMCHair, bottomMCBody);
                    }

                    LooksManager.Instance.TintFaceHair(charInfo, bottomMCFace, bottomMCHair);
                }
                break;

            case DisasterChosen.Earthquake:
                if (charInfo.charClass == ClassHier.Rich)
                {
                    if (isTop)
                    {
                        topBg.sprite = quake_bg.richBg;
                    }
                    else
                    {
                        bottomBg.sprite = quake_bg.richBg;
                    }
                }
                else
                {
                    if (isTop)
                    {
                        topBg.sprite = quake_bg.poorBg;
                    }
                    else
                    {
                        bottomBg.sprite = quake_bg.poorBg;
                    }
                }

                // This means they're poor and in the earthquake
                if (charInfo.charClass == ClassHier.Poor)
                {
                    // The family face and hair are tinted from the same charInfo as the main
                    // character.
                    if (isTop)
                    {
                        topFamilyFace.sprite = poor_quake_fam.face;
                        topFamilyHair.sprite = poor_quake_fam.hair;
                        LooksManager.Instance.TintFaceHair(charInfo, topFamilyFace, topFamilyHair);
                    }
                    else
                    {
                        bottomFamilyFace.sprite = poor_quake_fam.face;
                        bottomFamilyHair.sprite = poor_quake_fam.hair;
                        LooksManager.Instance.TintFaceHair(charInfo, bottomFamilyFace, bottomFamilyHair);
                    }
                }

                // Same main-character step as the flood case, but with the quake sprite sets.
                if (isTop)
                {
                    if (charInfo.charClass == ClassHier.Rich)
                    {
                        LooksManager.Instance.SetupPlayerAppearance(charInfo, rich_quake_mc, topMCFace, topMCHair, topMCBody);
                    }
                    else
                    {
                        LooksManager.Instance.SetupPlayerAppearance(charInfo, poor_quake_mc, topMCFace, topMCHair, topMCBody);
                    }

                    LooksManager.Instance.TintFaceHair(charInfo, topMCFace, topMCHair);
                }
                else
                {
                    if (charInfo.charClass == ClassHier.Rich)
                    {
                        LooksManager.Instance.SetupPlayerAppearance(charInfo, rich_quake_mc, bottomMCFace, bottomMCHair, bottomMCBody);
                    }
                    else
                    {
                        LooksManager.Instance.SetupPlayerAppearance(charInfo, poor_quake_mc, bottomMCFace, bottomMCHair, bottomMCBody);
                    }

                    LooksManager.Instance.TintFaceHair(charInfo, bottomMCFace, bottomMCHair);
                }
                break;

            case DisasterChosen.Accident:
                if (charInfo.charClass == ClassHier.Rich)
                {
                    if (isTop)
                    {
                        topBg.sprite = acc_bg.richBg;
                    }
                    else
                    {
                        bottomBg.sprite = acc_bg.richBg;
                    }
                }
                else
                {
                    if (isTop)
                    {
                        topBg.sprite = acc_bg.poorBg;
                    }
                    else
                    {
                        bottomBg.sprite = acc_bg.poorBg;
                    }
                }

                // Like Flood, the accident ending uses no family sprites, only the main
                // character's.
                if (isTop)
                {
                    if (charInfo.charClass == ClassHier.Rich)
                    {
                        LooksManager.Instance.SetupPlayerAppearance(charInfo, rich_acc_mc, topMCFace, topMCHair, topMCBody);
                    }
                    else
                    {
                        LooksManager.Instance.SetupPlayerAppearance(charInfo, poor_acc_mc, topMCFace, topMCHair, topMCBody);
                    }

                    LooksManager.Instance.TintFaceHair(charInfo, topMCFace, topMCHair);
                }
                else
                {
                    if (charInfo.charClass == ClassHier.Rich)
                    {
                        LooksManager.Instance.SetupPlayerAppearance(charInfo, rich_acc_mc, bottomMCFace, bottomMCHair, bottomMCBody);
                    }
                    else
                    {
                        LooksManager.Instance.SetupPlayerAppearance(charInfo, poor_acc_mc, bottomMCFace, bottomMCHair, bottomMCBody);
                    }

                    LooksManager.Instance.TintFaceHair(charInfo, bottomMCFace, bottomMCHair);
                }
                break;

            case DisasterChosen.Pandemic:
                if (charInfo.charClass == ClassHier.Rich)
                {
                    if (isTop)
                    {
                        topBg.sprite = pandemic_bg.richBg;
                    }
                    else
                    {
                        bottomBg.sprite = pandemic_bg.richBg;
                    }
                }
                else
                {
                    if (isTop)
                    {
                        topBg.sprite = pandemic_bg.poorBg;
                    }
                    else
                    {
                        bottomBg.sprite = pandemic_bg.poorBg;
                    }
                }

                // As in the earthquake case, poor characters also get the pandemic family face and
                // hair, tinted from the same charInfo.
                if (charInfo.charClass == ClassHier.Poor)
                {
                    if (isTop)
                    {
                        topFamilyFace.sprite = poor_pandemic_fam.face;
                        topFamilyHair.sprite = poor_pandemic_fam.hair;
                        LooksManager.Instance.TintFaceHair(charInfo, topFamilyFace, topFamilyHair);
                    }
                    else
                    {
                        bottomFamilyFace.sprite = poor_pandemic_fam.face;
                        bottomFamilyHair.sprite = poor_pandemic_fam.hair;
                        LooksManager.Instance.TintFaceHair(charInfo, bottomFamilyFace, bottomFamilyHair);
                    }
                }

                // Main-character sprites come from the pandemic set for the character's class and
                // are then tinted.
                if (isTop)
                {
                    if (charInfo.charClass == ClassHier.Rich)
                    {
                        LooksManager.Instance.SetupPlayerAppearance(charInfo, rich_pandemic_mc, topMCFace, topMCHair, topMCBody);
                    }
                    else
                    {
                        LooksManager.Instance.SetupPlayerAppearance(charInfo, poor_pandemic_mc, topMCFace, topMCHair, topMCBody);
                    }

                    LooksManager.Instance.TintFaceHair(charInfo, topMCFace, topMCHair);
                }
                else
                {
                    if (charInfo.charClass == ClassHier.Rich)
                    {
                        LooksManager.Instance.SetupPlayerAppearance(charInfo, rich_pandemic_mc, bottomMCFace, bottomMCHair, bottomMCBody);
                    }
                    else
                    {
                        LooksManager.Instance.SetupPlayerAppearance(charInfo, poor_pandemic_mc, bottomMCFace, bottomMCHair, bottomMCBody);
                    }

                    LooksManager.Instance.TintFaceHair(charInfo, bottomMCFace, bottomMCHair);
                }
                break;
        }
    }
}
