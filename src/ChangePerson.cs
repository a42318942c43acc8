/*
 * Builds the sprites and colours for one family member, such as a sibling or either parent, from a
 * character's class, parent type and skin and hair indices. Awake finds the Face, Hair and Body
 * child renderers by name and collects the CharEmote children. SetupPerson picks richChar or
 * poorChar by class, fills the renderers and emotes, and then lets one Fam_ event component and
 * the ParentSick disaster component change the result. For single-parent families the Parent2
 * figure is hidden by alpha instead of being given sprites. Colours come from index lookups into
 * GameManager arrays, so every stored index must fit those arrays.
 */
using System;
using UnityEngine;

public class ChangePerson : MonoBehaviour
{
    [Header("Type of Character")]
    public PersonType type = PersonType.RegularFamily;
    [Header("Branching Event")]
    public EventCheck branching;
    public DisasterCheck disaster;
    [Header("PersonChar")]
    SpriteRenderer charFace;
    SpriteRenderer charHair;
    SpriteRenderer charBody; 
    [Header("Character Sprite List")]
    public SO_Person richChar;
    public SO_Person poorChar;
    [Header("Person Emote List")]
    CharEmote[] emotes;

    void Awake()
    {
        SpriteRenderer[] spriteRenderers = gameObject.transform.GetComponentsInChildren<SpriteRenderer>();
        for (int a = 0; a < spriteRenderers.Length; a++)
        {
            // Names must match exactly. If several children share a name, the last one found wins.
            if (spriteRenderers[a].gameObject.name == "Face"){ charFace = spriteRenderers[a]; }
            if (spriteRenderers[a].gameObject.name == "Hair"){ charHair = spriteRenderers[a]; }
            if (spriteRenderers[a].gameObject.name == "Body"){ charBody = spriteRenderers[a]; }
        }
        emotes = gameObject.transform.GetComponentsInChildren<CharEmote>();
    }

    public void SetupPerson(CharacterInfo thisCharInfo)
    {
        // Any class other than Rich uses poorChar.
        if(thisCharInfo.charClass == ClassHier.Rich) 
        {
            SetupFamilyAppearance(thisCharInfo, richChar);
        }
        else
        { 
            SetupFamilyAppearance(thisCharInfo, poorChar);
        }
        SetupPersonEmotes(thisCharInfo);
        // Family has no HospitalCheck case, so that value, like none, leaves the base
        // appearance as set above.
        switch (branching)
        {
            case EventCheck.HouseCheck:
                Fam_HouseCheck houseCheck = GetComponent<Fam_HouseCheck>();
                if (houseCheck != null){ houseCheck.ChangeFam(thisCharInfo); }
                break;
            case EventCheck.EnvCheck:
                Fam_EnvCheck envCheck = GetComponent<Fam_EnvCheck>();
                if (envCheck != null){ envCheck.ChangeFam(thisCharInfo); }
                break;
            case EventCheck.GradCheck:
                Fam_GradCheck gradCheck = GetComponent<Fam_GradCheck>();
                if (gradCheck != null){ gradCheck.ChangeFam(thisCharInfo); }
                break;
            case EventCheck.JobCheck:
                Fam_JobCheck jobCheck = GetComponent<Fam_JobCheck>();
                if (jobCheck != null){ jobCheck.ChangeFam(thisCharInfo); }
                break;
            case EventCheck.Job2Check:
                Fam_Job2Check job2Check = GetComponent<Fam_Job2Check>();
                if (job2Check != null){ job2Check.ChangeFam(thisCharInfo); }
                break;
            case EventCheck.NatDiCheck:
                Fam_NatDiCheck natDiCheck = GetComponent<Fam_NatDiCheck>();
                if (natDiCheck != null){ natDiCheck.ChangeFam(thisCharInfo); }
                break;
        }
        if (disaster != DisasterCheck.none)
        {
            switch (disaster)
            {
                case DisasterCheck.ParentSick:
                    // The sick-parent look is applied only while GameManager reports a sick
                    // parent, and it goes through Fam_ParentSick's own SetupFamilyAppearance.
                    if (GameManager.Instance.isParentSick)
                    {
                        Fam_ParentSick parentSick = GetComponent<Fam_ParentSick>();
                        if (parentSick != null) { parentSick.SetupFamilyAppearance(thisCharInfo); }
                    }
                    break;
                case DisasterCheck.Burglary:
                    if (GameManager.Instance.isBurglared)
                    {
                    }
                    break;
            }
        }
    }

    public void SetupFamilyAppearance(CharacterInfo thisCharInfo, SO_Person charSprites)
    {
        // For SingleMum or SingleDad, Parent2 is made fully transparent and the method returns
        // before any sprite or colour is set, so the renderers keep their previous sprites.
        if (type == PersonType.Parent2)
        {
            if (thisCharInfo.parentType == Parent.SingleMum || thisCharInfo.parentType == Parent.SingleDad)
            {
                ShowHideCharacter(0);
                return;
            }
        }
        
        // With no sprite set, all three sprites are cleared only when all three renderers were
        // found. If any one is missing, none is cleared.
        if (charSprites == null) 
        {
            if (charFace == null || charHair == null || charBody == null) { return; }
            charFace.sprite = null;
            charHair.sprite = null;
            charBody.sprite = null;
        }
        else
        {
            if (charFace != null && charSprites.face != null)
            {
                charFace.sprite = charSprites.face;
                // The tint is a direct array lookup by skinColor. For example, a Dark character
                // with skinColor 2 gets darkSkinOptions[2], and an index past the array's end
                // throws.
                if (thisCharInfo.charSkin == Skintone.Light)
                {
                    charFace.color = GameManager.Instance.lightSkinOptions[thisCharInfo.skinColor];
                }
                else { charFace.color = GameManager.Instance.darkSkinOptions[thisCharInfo.skinColor]; }
                // Only Parent2 of interracial parents uses the separate parent tone and parent2
                // indices. Parent1 always shares the character's own tone and index.
                if (type == PersonType.Parent2 && thisCharInfo.isParentInterracial)
                {
                    if (thisCharInfo.parentSkinTone == Skintone.Light)
                    {
                        charFace.color = GameManager.Instance.lightSkinOptions[thisCharInfo.parent2SkinColor];
                    }
                    else { charFace.color = GameManager.Instance.darkSkinOptions[thisCharInfo.parent2SkinColor]; }
                }
            }
            if (charHair != null && charSprites != null)
            {
                // A PersonType other than these three keeps its current hair sprite but is still
                // tinted below.
                switch (type)
                {
                    case PersonType.RegularFamily:
                        charHair.sprite = charSprites.hair;
                        break;
                    // Parent1 gets the female hair sprite for HetParents, SingleMum and LesParents, and
                    // hairMale for every other parent type.
                    case PersonType.Parent1:
                        // HetParents, SingleMum and LesParents give Parent1 the hair sprite.
                        // SingleDad, for example, gives hairMale.
                        if(thisCharInfo.parentType == Parent.HetParents || thisCharInfo.parentType == Parent.SingleMum || thisCharInfo.parentType == Parent.LesParents)
                        {
                            charHair.sprite = charSprites.hair;
                        }
                        else
                        {
                            charHair.sprite = charSprites.hairMale;
                        }
                        break;
                    case PersonType.Parent2:
                        // Only LesParents gives Parent2 the hair sprite. With HetParents, for
                        // example, Parent1 gets hair and Parent2 gets hairMale.
                        if(thisCharInfo.parentType == Parent.LesParents)
                        {
                            charHair.sprite = charSprites.hair;
                        }
                        else
                        {
                            charHair.sprite = charSprites.hairMale;
                        }
                        break;
                }
                
                // The hair palette is chosen by skin tone, not by a hair setting, and is indexed
                // by hairColor.
                if (thisCharInfo.charSkin == Skintone.Light)
                {
                    charHair.color = GameManager.Instance.lightHairOptions[thisCharInfo.hairColor];
                }
                else { charHair.color = GameManager.Instance.darkHairOptions[thisCharInfo.hairColor]; }
                if (type == PersonType.Parent2 && thisCharInfo.isParentInterracial)
                {
                    if (thisCharInfo.parentSkinTone == Skintone.Light)
                    {
                        charHair.color = GameManager.Instance.lightHairOptions[thisCharInfo.parent2HairColor];
                    }
                    else { charHair.color = GameManager.Instance.darkHairOptions[thisCharInfo.parent2HairColor]; }
                }
            }
            // A null body sprite clears the renderer instead of keeping the old sprite.
            if (charBody != null && charSprites.body != null)
            {
                charBody.sprite = charSprites.body;
            }
            else if (charBody != null)
            {
                charBody.sprite = null;
            }
        }
    }

    /// <summary>
    /// Only alpha changes; RGB stays as it is, so 0 hides and 1 shows. Later colour assignments in
    /// SetupFamilyAppearance replace face and hair alpha with the palette colour's alpha, while the
    /// body keeps the alpha set here.
    /// </summary>
    public void ShowHideCharacter (float alphaNum)
    {
        if (charFace != null)
        {
            Color currentColor = charFace.color;
            currentColor.a = alphaNum;
            charFace.color = currentColor;
        }
        if (charHair != null)
        {
            Color currentColor = charHair.color;
            currentColor.a = alphaNum;
            charHair.color = currentColor;
        }
        if (charBody != null)
        {
            Color currentColor = charBody.color;
            currentColor.a = alphaNum;
            charBody.color = currentColor;
        }
    }

    private void SetupPersonEmotes(CharacterInfo info)
    {
        // A class that is neither Rich nor Poor leaves every emote untouched. Otherwise a missing
        // sprite set for the class turns the emote renderers off.
        for (int i = 0; i < emotes.Length; i++)
        {
            if (info.charClass == ClassHier.Rich)
            {
                if(richChar == null) { emotes[i].TurnOffEmoteSprRend(); }
                else { emotes[i].SetUpEmote(info); }
            }
            if (info.charClass == ClassHier.Poor)
            {
                if(poorChar == null) { emotes[i].TurnOffEmoteSprRend(); }
                else { emotes[i].SetUpEmote(info); }
            }
        }
    }

    public void TurnOnOffEmotes(bool isOn)
    {
        // Turns each collected emote on or off with the same flag.
        for (int i = 0; i < emotes.Length; i++)
        {
            if (isOn) { emotes[i].TurnOnEmote(); }
            else { emotes[i].TurnOffEmote(); }
        }
    }
}
