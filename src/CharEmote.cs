/*
 * Shows a rich or poor emote sprite for a character and switches its movement on and off. Awake
 * caches the ObjSimpleMovement and SpriteRenderer on the same object, replacing any renderer set
 * in the Inspector, and starts with movement off. SetUpEmote then picks the sprite from the
 * character's class.
 */
using UnityEngine;

public class CharEmote : MonoBehaviour
{
    [Header("Rich/Poor Sprites")]
    [SerializeField] private SO_Backgrounds charEmote;
    private ObjSimpleMovement osm;
    [SerializeField] SpriteRenderer sprRend;

    private void Awake()
    {
        osm = GetComponent<ObjSimpleMovement>();
        sprRend = GetComponent<SpriteRenderer>();

        TurnOffEmote();
    }

    public void SetUpEmote(CharacterInfo info)
    {
        if (charEmote == null || sprRend == null)
        {
            return;
        }

        // Any class other than Rich takes the poor sprite, and a missing sprite keeps the one
        // already shown.
        if (info.charClass == ClassHier.Rich)
        {
            if (charEmote.richBg != null)
            {
                sprRend.sprite = charEmote.richBg;
            }
        }
        else
        {
            if (charEmote.poorBg != null)
            {
                sprRend.sprite = charEmote.poorBg;
            }
        }
    }

    public void TurnOnEmote()
    {
        if (osm == null)
        {
            return;
        }

        osm.isMoving = true;
    }

    public void TurnOffEmote()
    {
        if (osm == null)
        {
            return;
        }

        osm.isMoving = false;
    }

    public void TurnOffEmoteSprRend()
    {
        if (sprRend == null)
        {
            return;
        }

        sprRend.enabled = false;
    }
}
