/*
 * Sets the sprites and colours of one parent figure in a character's family from the row data held
 * by GameManager. Outside the intro scene, Awake decides which row this family belongs to and
 * finds the face, hair and body renderers among its children. Start then calls UpdateParentsInfo.
 * That method picks the top or bottom row's CharacterInfo, chooses a sprite set from the parent
 * arrangement, the class and the isParent2 slot, and passes it to ChangeCharacterImage, which
 * applies the colours through ChangeCharacterSkin. The renderers found in Awake must exist before
 * Start uses them.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ChangeParent : MonoBehaviour
{
    /// <summary>
    /// When true, this figure belongs to the main character's family; otherwise it belongs to the
    /// parallel character's family. Outside the intro scene, Awake overwrites the value set in the
    /// inspector.
    /// </summary>
    public bool isMainChar;
    /// <summary>
    /// Marks the second parent slot: it takes the "2" sprite sets, it is switched off for single
    /// parents, and it can use the separate interracial colours.
    /// </summary>
    public bool isParent2;
    public SceneName sceneReq = SceneName.IntroScene;
    /// <summary>
    /// Chosen in UpdateParentsInfo and read again by ChangeCharacterSkin, so it must be set before
    /// any image change.
    /// </summary>
    CharacterInfo parentInfo;
    public SO_Person rich_male;
    public SO_Person rich_male2;
    public SO_Person poor_male;
    public SO_Person poor_male2;
    public SO_Person rich_female;
    public SO_Person rich_female2;
    public SO_Person poor_female;
    public SO_Person poor_female2;
    private SpriteRenderer skinRend;
    private SpriteRenderer hairRend;
    private SpriteRenderer bodyRend;

    private void Awake() 
    {
        if (sceneReq != SceneName.IntroScene)
        {
            // The grandparent's world height picks the row: above y = 0 counts as the top row, and
            // anything at or below 0 counts as the bottom row.
            if (gameObject.transform.parent.parent.position.y > 0)
            {
                isMainChar = GameManager.Instance.topInfo.isMainChar;
            }
            else
            {
                isMainChar = GameManager.Instance.bottomInfo.isMainChar;
            }
        }
        
        // GetComponentsInChildren includes this object itself. If two renderers share one of the
        // names, the later one in the array is kept.
        SpriteRenderer[] sprites = gameObject.transform.GetComponentsInChildren<SpriteRenderer>();

        for (int i = 0; i < sprites.Length; i++)
        {
            if (sprites[i].gameObject.name == "FamFace")
            {
                skinRend = sprites[i];
            }

            if (sprites[i].gameObject.name == "FamHair")
            {
                hairRend = sprites[i];
            }

            if (sprites[i].gameObject.name == "FamBody")
            {
                bodyRend = sprites[i];
            }
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        UpdateParentsInfo();
        
    }

    void UpdateParentsInfo()
    {
        parentInfo = new CharacterInfo();

        // A main-character figure follows whichever row is flagged isMainChar, and a parallel
        // figure takes the other row, so the two families always come from different rows.
        if (isMainChar) // if it is up or down
        {
            if (GameManager.Instance.topInfo.isMainChar)
            {
                parentInfo = GameManager.Instance.topInfo;
            }
            else // if this main char is bottom row
            {
                parentInfo = GameManager.Instance.bottomInfo;
            }
        }
        else // if it is parallel character's parents
        {
            if (GameManager.Instance.topInfo.isMainChar) // if it is the parent of bottom characteres parents
            {
                parentInfo = GameManager.Instance.bottomInfo;
            }
            else // if this main char is bottom row
            {
                parentInfo = GameManager.Instance.topInfo;
            }
        }

        // Any class other than Rich uses the poor sprite sets. For HetParents, slot 1 takes a
        // female set and slot 2 takes the male "2" set. Same-sex pairs use set 1 for slot 1 and
        // set 2 for slot 2. A parentType that matches no case leaves the sprites as they are.
        switch(parentInfo.parentType)
        {
            case Parent.HetParents:
                if (isParent2)
                {
                    if (parentInfo.charClass == ClassHier.Rich)
                    {
                        ChangeCharacterImage(rich_male2);
                    }
                    else
                    {
                        ChangeCharacterImage(poor_male2);
                    }
                }
                if (!isParent2)
                {
                    if (parentInfo.charClass == ClassHier.Rich)
                    {
                        ChangeCharacterImage(rich_female);
                    }
                    else
                    {
                        ChangeCharacterImage(poor_female);
                    }
                }
                break;

            case Parent.SingleMum:
                if (isParent2)
                {
                    // A single parent has no second figure, so slot 2 switches off its own
                    // GameObject and gets no sprite or colour.
                    gameObject.SetActive(false);
                }
                if (!isParent2)
                {
                    if (parentInfo.charClass == ClassHier.Rich)
                    {
                        ChangeCharacterImage(rich_female);
                    }
                    else
                    {
                        ChangeCharacterImage(poor_female);
                    }
                }
                break;

            case Parent.SingleDad:
                if (isParent2)
                {
                    gameObject.SetActive(false);
                }
                if (!isParent2)
                {
                    if (parentInfo.charClass == ClassHier.Rich)
                    {
                        ChangeCharacterImage(rich_male);
                    }
                    else
                    {
                        ChangeCharacterImage(poor_male);
                    }
                }
                break;

            case Parent.LesParents:
                if (isParent2)
                {
                    if (parentInfo.charClass == ClassHier.Rich)
                    {
                        ChangeCharacterImage(rich_female2);
                    }
                    else
                    {
                        ChangeCharacterImage(poor_female2);
                    }
                }
                if (!isParent2)
                {
                    if (parentInfo.charClass == ClassHier.Rich)
                    {
                        ChangeCharacterImage(rich_female);
                    }
                    else
                    {
                        ChangeCharacterImage(poor_female);
                    }
                }
                break;

            case Parent.GayParents:
                if (isParent2)
                {
                    if (parentInfo.charClass == ClassHier.Rich)
                    {
                        ChangeCharacterImage(rich_male2);
                    }
                    else
                    {
                        ChangeCharacterImage(poor_male2);
                    }
                }
                if (!isParent2)
                {
                    if (parentInfo.charClass == ClassHier.Rich)
                    {
                        ChangeCharacterImage(rich_male);
                    }
                    else
                    {
                        ChangeCharacterImage(poor_male);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Each sprite is replaced only when both the SO_Person entry and the matching renderer exist,
    /// so a set with no body sprite keeps the current body. The colours are reapplied on every
    /// call.
    /// </summary>
    void ChangeCharacterImage(SO_Person fam)
    {
        if (fam.face != null && skinRend != null)
        {
            skinRend.sprite = fam.face;
        }

        if (fam.hair != null && hairRend != null)
        {
            hairRend.sprite = fam.hair;
        }

        if (fam.body != null && bodyRend != null)
        {
            bodyRend.sprite = fam.body;
        }

        ChangeCharacterSkin();
    }

    void ChangeCharacterSkin()
    {
        // This test is the exact opposite of the one below, so exactly one block runs. Slot 1, and
        // slot 2 of a same-race pair, use the row's charSkin, with skinColor and hairColor as
        // indices into GameManager's palettes. For example, Light with skinColor 2 reads
        // lightSkinOptions[2]. Both renderers must exist, and the indices must fall inside the
        // arrays.
        if (!isParent2 || (isParent2 && !parentInfo.isParentInterracial))
        {
            if (parentInfo.charSkin == Skintone.Light)
            {
                skinRend.color = GameManager.Instance.lightSkinOptions[parentInfo.skinColor];
                hairRend.color = GameManager.Instance.lightHairOptions[parentInfo.hairColor];
            }
            else
            {
                skinRend.color = GameManager.Instance.darkSkinOptions[parentInfo.skinColor];
                hairRend.color = GameManager.Instance.darkHairOptions[parentInfo.hairColor];
            }
        }

        // An interracial second parent uses parentSkinTone to pick the palette and takes the
        // separate parent2SkinColor and parent2HairColor indices.
        if (isParent2 && parentInfo.isParentInterracial)
        {
            if (parentInfo.parentSkinTone == Skintone.Dark)
            {
                skinRend.color = GameManager.Instance.darkSkinOptions[parentInfo.parent2SkinColor];
                hairRend.color = GameManager.Instance.darkHairOptions[parentInfo.parent2HairColor];
            }
            else
            {
                skinRend.color = GameManager.Instance.lightSkinOptions[parentInfo.parent2SkinColor];
                hairRend.color = GameManager.Instance.lightHairOptions[parentInfo.parent2HairColor];
            }
        }
    }
}
