/*
 * Shows a background emote whose sprite depends on a character's class, read from an
 * SO_Backgrounds asset. It starts or stops the emote by toggling isMoving on a sibling
 * ObjSimpleMovement. Awake caches both components and turns movement off, so the emote stays idle
 * until TurnOnEmote is called.
 */
using UnityEngine;

public class BgEmote : MonoBehaviour
{
    private ObjSimpleMovement osm;
    [SerializeField] private SpriteRenderer sprRend;

    [Header("Regular BgEmote Sprites")]
    [SerializeField] private SO_Backgrounds bgEmote;

    void Awake()
    {
        osm = GetComponent<ObjSimpleMovement>();
        // This overwrites any Inspector value of sprRend with the SpriteRenderer on this same
        // object.
        sprRend = GetComponent<SpriteRenderer>();
        TurnOffEmote();
    }

    public void SetUpBgEmote(CharacterInfo info)
    {
        if(bgEmote == null) return;
        if(sprRend == null) return;

        // A null sprite in the chosen slot leaves the current sprite unchanged.
        if(info.charClass == ClassHier.Rich)
        {
            if(bgEmote.richBg != null)
            {
                sprRend.sprite = bgEmote.richBg;
            }
        }
        else
        {
            if(bgEmote.poorBg != null)
            {
                sprRend.sprite = bgEmote.poorBg;
            }
        }
    }

    /// <summary>
    /// Uses the same Rich-or-other choice as SetUpBgEmote, but reads a caller-supplied asset. The
    /// parameter shadows the field, so the stored bgEmote asset is not replaced.
    /// </summary>
    public void ChangeBgEmote(CharacterInfo info, SO_Backgrounds bgEmote)
    {
        if(bgEmote == null) return;
        if(sprRend == null) return;

        if(info.charClass == ClassHier.Rich)
        {
            if(bgEmote.richBg != null)
            {
                sprRend.sprite = bgEmote.richBg;
            }
        }
        else
        {
            if(bgEmote.poorBg != null)
            {
                sprRend.sprite = bgEmote.poorBg;
            }
        }
    }

    public void TurnOnEmote()
    {
        if(osm == null) return;
        osm.isMoving = true;
    }

    public void TurnOffEmote()
    {
        if(osm == null) return;

        osm.isMoving = false;
    }

    /// <summary>
    /// Only hides the sprite; the movement state is left as it is.
    /// </summary>
    public void TurnOffEmoteSprRend()
    {
        if(sprRend == null) return;

        sprRend.enabled = false;
    }
}
