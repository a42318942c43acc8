/*
 * Sets up the player and a second "parallel" character at the start of a game, then moves to the
 * first scene. CharacterInit takes the player's class, gender and skin tone from the inspector
 * fields or, in test mode, from UI text. It derives the other character by randomly shifting each
 * attribute and makes sure the two differ in at least one of them. It sorts the pair into the top
 * and bottom slots of GameManager and rolls parent, colour and chance values for each. Each result
 * is written to the matching Yarn Spinner variable storage. The helper calls must run in the order
 * CharacterInit uses, because later steps read the slot fields that earlier steps fill.
 */
using System;
using UnityEngine;
using TMPro;

public class CharInitManager : SingletonMonoBehaviour<CharInitManager>
{
    /// <summary>
    /// Starting choices used when the test panel is off; in test mode they are replaced by values
    /// parsed from UI text.
    /// </summary>
    public ClassHier initClass;
    public Gender initGender;
    public Skintone initSkin;
    /// <summary>
    /// Only applies to whichever slot holds the player; see RandomiseNonBinary.
    /// </summary>
    public bool isNonBinary = false;
    /// <summary>
    /// An empty name means CharacterInit picks a random name for the player.
    /// </summary>
    public string playerName = "";
    public string parallelCharName = "";

    [Header("Quick CharInit Panel For Testing")]
    public GameObject testCharChoose;

    public void CharacterInit()
    {
        // In test mode the player name is read from the panel and the panel is hidden, so
        // playerName is overwritten here before the empty-name check further down.
        if (TestManager.Instance.testCharChoose)
        {
            playerName = UIManager.Instance.charNameTxt.text;
            testCharChoose.SetActive(false);
        }

        ClassHier chooseClassVal = initClass;
        if (TestManager.Instance.testCharChoose)
        {
            // Enum.Parse throws if the UI text is not the name of a ClassHier member, and the same
            // holds for the gender and skin parses below.
            chooseClassVal = (ClassHier)Enum.Parse(typeof(ClassHier), UIManager.Instance.charClassTxt.text);
        }
        int playerClassVal = (int)chooseClassVal;
        int newClassVal = playerClassVal;

        // Each attribute of the other character has its own roll. For example, with
        // oppDiffPercentage 30, rolls 0 to 29 (a 30% chance) shift the value to the next enum
        // entry. The last entry wraps to 0, so with three entries 2 becomes 0.
        if (UnityEngine.Random.Range(0, 100) < Settings.Instance.oppDiffPercentage)
        {
            if (newClassVal == Enum.GetValues(typeof(ClassHier)).Length - 1)
            {
                newClassVal = 0;
            }
            else
            {
                newClassVal += 1;
            }
        }

        Gender chooseGenderVal = CharInitManager.Instance.initGender;
        if (TestManager.Instance.testCharChoose)
        {
            chooseGenderVal = (Gender)Enum.Parse(typeof(Gender), UIManager.Instance.charGenderTxt.text);
        }
        int playerGenderVal = (int)chooseGenderVal;
        int newGenderVal = playerGenderVal;

        if (UnityEngine.Random.Range(0, 100) < Settings.Instance.oppDiffPercentage)
        {
            if (newGenderVal == Enum.GetValues(typeof(Gender)).Length - 1)
            {
                newGenderVal = 0;
            }
            else
            {
                newGenderVal += 1;
            }
        }

        Skintone chooseSkinVal = CharInitManager.Instance.initSkin;
        if (TestManager.Instance.testCharChoose)
        {
            chooseSkinVal = (Skintone)Enum.Parse(typeof(Skintone), UIManager.Instance.charSkinTxt.text);
        }
        int playerSkinVal = (int)chooseSkinVal;
        int newSkinVal = playerSkinVal;

        if (UnityEngine.Random.Range(0, 100) < Settings.Instance.oppDiffPercentage)
        {
            if (newSkinVal == Enum.GetValues(typeof(Skintone)).Length - 1)
            {
                newSkinVal = 0;
            }
            else
            {
                newSkinVal += 1;
            }
        }

        // If no roll shifted anything, the skin tone is forced to differ: 0 becomes 1 and any
        // other value becomes 0. This guarantees the two characters never match on all three
        // attributes, so IsPlayerOnTop never sees a full tie.
        if (playerClassVal == newClassVal && playerGenderVal == newGenderVal && playerSkinVal == newSkinVal)
        {
            if (playerSkinVal == 0)
            {
                newSkinVal = 1;
            }
            else
            {
                newSkinVal = 0;
            }
        }

        if (playerName == "")
        {
            // "Player1" is passed as the name to avoid, so a random player name from the gendered
            // list cannot be "Player1".
            playerName = ChooseParallelCharName((Gender)playerGenderVal, "Player1");
        }
        // The player name is saved before the other name is picked, so the parallel name can
        // exclude it.
        SaveManager.Instance.dataInfo.playerName = playerName;
        SaveManager.Instance.Save();

        parallelCharName = ChooseParallelCharName((Gender)newGenderVal, playerName);

        // The slot order depends only on attribute values, not on who is the player.
        bool isPlayerOnTop = IsPlayerOnTop(playerClassVal, newClassVal, playerGenderVal, newGenderVal, playerSkinVal, newSkinVal);
        SetCharOnTop(isPlayerOnTop, playerName, parallelCharName, playerClassVal, newClassVal, playerGenderVal, newGenderVal, playerSkinVal, newSkinVal);

        // Must follow SetCharOnTop, since it needs to know which slot holds the player.
        RandomiseNonBinary(isPlayerOnTop);

        // These start values are all written to the top storage, whichever slot the player ends up
        // in.
        GameManager.Instance.memStorageTop.SetValue("$startPlayName", playerName);
        GameManager.Instance.memStorageTop.SetValue("$startPlayClass", ((ClassHier)playerClassVal).ToString());
        GameManager.Instance.memStorageTop.SetValue("$startPlayGender", ((Gender)playerGenderVal).ToString());
        GameManager.Instance.memStorageTop.SetValue("$startPlaySkin", ((Skintone)playerSkinVal).ToString());
        GameManager.Instance.memStorageTop.SetValue("$startOtherName", parallelCharName);
        GameManager.Instance.memStorageTop.SetValue("$startOtherClass", ((ClassHier)newClassVal).ToString());
        GameManager.Instance.memStorageTop.SetValue("$startOtherGender", ((Gender)newGenderVal).ToString());
        GameManager.Instance.memStorageTop.SetValue("$startOtherSkin", ((Skintone)newSkinVal).ToString());

        // Order matters here. ChoosingParentInterracial reads charSkin set by SetCharOnTop.
        // SetCharValues writes parentType from ChoosingParentType. SetCharData reads charSkin
        // again.
        ChoosingParentType();
        ChoosingParentInterracial();
        SetCharValues();
        SetCharData();
        SetPresentCharData();

        // Replaces the roll that ChoosingParentType left in randomChance with 99 before the scene
        // change.
        GameManager.Instance.randomChance = 99;

        GameManager.Instance.ChangeScene(TestManager.Instance.ChooseStartScene());
    }

    /// <summary>
    /// Draws random names from the male list for Male and from the female list for any other
    /// gender, redrawing until the name differs from the given one. The initial "Other" is always
    /// overwritten, because the loop body runs at least once.
    /// </summary>
    private string ChooseParallelCharName(Gender parallelCharGender, string playerName)
    {
        string newName = "Other";

        do
        {
            if (parallelCharGender == Gender.Male)
            {
                newName = Settings.Instance.maleNames[UnityEngine.Random.Range(0, Settings.Instance.maleNames.Length)];
            }
            else
            {
                newName = Settings.Instance.femaleNames[UnityEngine.Random.Range(0, Settings.Instance.femaleNames.Length)];
            }

        } while (newName == playerName);

        return newName;
    }

    /// <summary>
    /// Whichever slot holds the player is marked non-binary when isNonBinary is set; otherwise it
    /// gets a roll against Settings.nonBinary. The other slot always gets its own independent roll.
    /// The flags are only ever set to true here, never reset to false.
    /// </summary>
    private void RandomiseNonBinary(bool isPlayerOnTop)
    {
        if (isPlayerOnTop)
        {
            if (CharInitManager.Instance.isNonBinary)
            {
                GameManager.Instance.topInfo.isNonBinary = true;
            }
            else
            {
                if (UnityEngine.Random.Range(0, 100) < Settings.Instance.nonBinary)
                    GameManager.Instance.topInfo.isNonBinary = true;
            }
            if (UnityEngine.Random.Range(0, 100) < Settings.Instance.nonBinary)
                GameManager.Instance.bottomInfo.isNonBinary = true;
        }
        else
        {
            if (CharInitManager.Instance.isNonBinary)
            {
                GameManager.Instance.bottomInfo.isNonBinary = true;
            }
            else
            {
                if (UnityEngine.Random.Range(0, 100) < Settings.Instance.nonBinary)
                    GameManager.Instance.bottomInfo.isNonBinary = true;
            }
            if (UnityEngine.Random.Range(0, 100) < Settings.Instance.nonBinary)
                GameManager.Instance.topInfo.isNonBinary = true;
        }
    }

    /// <summary>
    /// One roll from 0 to 99 is compared against cumulative thresholds, so each Settings value
    /// marks the upper edge of a band. For example, with hetParents 50 and singleMum 60, a roll of
    /// 55 gives SingleMum. Any roll that falls in none of the bands keeps HetParents. Both slots
    /// share the result.
    /// </summary>
    private void ChoosingParentType()
    {
        Parent newParentType = Parent.HetParents;
        // The roll is stored on GameManager rather than in a local variable, so it stays readable
        // there until CharacterInit overwrites it.
        GameManager.Instance.randomChance = UnityEngine.Random.Range(0, 100);
        if (GameManager.Instance.randomChance >= Settings.Instance.hetParents && GameManager.Instance.randomChance < Settings.Instance.singleMum)
        {
            newParentType = Parent.SingleMum;
        }
        if (GameManager.Instance.randomChance >= Settings.Instance.singleMum && GameManager.Instance.randomChance < Settings.Instance.lesParents)
        {
            newParentType = Parent.LesParents;
        }
        if (GameManager.Instance.randomChance >= Settings.Instance.lesParents && GameManager.Instance.randomChance < Settings.Instance.gayParents)
        {
            newParentType = Parent.GayParents;
        }
        if (GameManager.Instance.randomChance >= Settings.Instance.gayParents && GameManager.Instance.randomChance < Settings.Instance.singleDad)
        {
            newParentType = Parent.SingleDad;
        }

        GameManager.Instance.topInfo.parentType = newParentType;
        GameManager.Instance.bottomInfo.parentType = newParentType;
    }

    /// <summary>
    /// Each slot rolls separately against interracialChance. On a hit, the second parent takes the
    /// opposite tone, where any tone other than Light counts as dark. That parent also gets random
    /// skin and hair indices from that tone's option arrays.
    /// </summary>
    private void ChoosingParentInterracial()
    {
        if (UnityEngine.Random.Range(0, 100) < Settings.Instance.interracialChance)
        {
            GameManager.Instance.topInfo.isParentInterracial = true;

            // Reads the charSkin that SetCharOnTop assigned, so this method must run after it.
            if (GameManager.Instance.topInfo.charSkin == Skintone.Light)
            {
                GameManager.Instance.topInfo.parentSkinTone = Skintone.Dark;
                GameManager.Instance.topInfo.parent2SkinColor = UnityEngine.Random.Range(0, GameManager.Instance.darkSkinOptions.Length);
                GameManager.Instance.topInfo.parent2HairColor = UnityEngine.Random.Range(0, GameManager.Instance.darkHairOptions.Length);
            }
            else
            {
                GameManager.Instance.topInfo.parentSkinTone = Skintone.Light;
                GameManager.Instance.topInfo.parent2SkinColor = UnityEngine.Random.Range(0, GameManager.Instance.lightSkinOptions.Length);
                GameManager.Instance.topInfo.parent2HairColor = UnityEngine.Random.Range(0, GameManager.Instance.lightHairOptions.Length);
            }
        }
        else
        {
            GameManager.Instance.topInfo.isParentInterracial = false;
        }

        if (UnityEngine.Random.Range(0, 100) < Settings.Instance.interracialChance)
        {
            GameManager.Instance.bottomInfo.isParentInterracial = true;

            if (GameManager.Instance.bottomInfo.charSkin == Skintone.Light)
            {
                GameManager.Instance.bottomInfo.parentSkinTone = Skintone.Dark;
                GameManager.Instance.bottomInfo.parent2SkinColor = UnityEngine.Random.Range(0, GameManager.Instance.darkSkinOptions.Length);
                GameManager.Instance.bottomInfo.parent2HairColor = UnityEngine.Random.Range(0, GameManager.Instance.darkHairOptions.Length);
            }
            else
            {
                GameManager.Instance.bottomInfo.parentSkinTone = Skintone.Light;
                GameManager.Instance.bottomInfo.parent2SkinColor = UnityEngine.Random.Range(0, GameManager.Instance.lightSkinOptions.Length);
                GameManager.Instance.bottomInfo.parent2HairColor = UnityEngine.Random.Range(0, GameManager.Instance.lightHairOptions.Length);
            }
        }
        else
        {
            GameManager.Instance.bottomInfo.isParentInterracial = false;
        }
    }

    /// <summary>
    /// Compares the two attribute sets in order, class then gender then skin, and puts the player
    /// on top only when the player's set is strictly smaller. For example, with the same class,
    /// player gender 0 and other gender 1, the player goes on top. A full tie would return false,
    /// but CharacterInit prevents one.
    /// </summary>
    private bool IsPlayerOnTop(int playerClassVal, int newClassVal, int playerGenderVal, int newGenderVal, int playerSkinVal, int newSkinVal)
    {
        bool isPlayerOnTop = false;
        if (playerClassVal < newClassVal) //if class values are > than values have to start with smallest first
        {               //Order is: class then gender then skintone
            isPlayerOnTop = true;
        }
        else if (playerClassVal == newClassVal)
        {
            if (playerGenderVal < newGenderVal) //do gender and sktin checks
            {
                isPlayerOnTop = true;
            }
            else if (playerGenderVal == newGenderVal)
            {
                if (playerSkinVal < newSkinVal)
                {
                    isPlayerOnTop = true;
                }
            }
        }

        return isPlayerOnTop;
    }

    /// <summary>
    /// Only the slot holding the player gets isMainChar set to true; the other slot's flag is left
    /// as it was.
    /// </summary>
    private void SetCharOnTop(bool isPlayerOnTop, string playerName, string parallelCharName, int playerClassVal, int newClassVal, int playerGenderVal, int newGenderVal, int playerSkinVal, int newSkinVal)
    {
        if (isPlayerOnTop == true)
        {
            GameManager.Instance.topInfo.charName = playerName;
            GameManager.Instance.topInfo.isMainChar = true;
            GameManager.Instance.topInfo.charClass = (ClassHier)playerClassVal;
            GameManager.Instance.topInfo.charGender = (Gender)playerGenderVal;
            GameManager.Instance.topInfo.charSkin = (Skintone)playerSkinVal;

            GameManager.Instance.bottomInfo.charName = parallelCharName;
            GameManager.Instance.bottomInfo.charClass = (ClassHier)newClassVal;
            GameManager.Instance.bottomInfo.charGender = (Gender)newGenderVal;
            GameManager.Instance.bottomInfo.charSkin = (Skintone)newSkinVal;
        }
        else
        {
            GameManager.Instance.topInfo.charName = parallelCharName;
            GameManager.Instance.topInfo.charClass = (ClassHier)newClassVal;
            GameManager.Instance.topInfo.charGender = (Gender)newGenderVal;
            GameManager.Instance.topInfo.charSkin = (Skintone)newSkinVal;

            GameManager.Instance.bottomInfo.charName = playerName;
            GameManager.Instance.bottomInfo.isMainChar = true;
            GameManager.Instance.bottomInfo.charClass = (ClassHier)playerClassVal;
            GameManager.Instance.bottomInfo.charGender = (Gender)playerGenderVal;
            GameManager.Instance.bottomInfo.charSkin = (Skintone)playerSkinVal;
        }
    }


    /// <summary>
    /// Copies each slot's identity into its own storage, with $isTop true for top and false for
    /// bottom. It then asks GameManager to push its flags and values to Yarn Spinner. $isMC is
    /// stored as the string "t" or "f", not as a bool.
    /// </summary>
    public void SetCharValues()
    {
        GameManager.Instance.memStorageTop.SetValue("$isTop", true);
        GameManager.Instance.memStorageTop.SetValue("$playerName", GameManager.Instance.topInfo.charName);
        if (GameManager.Instance.topInfo.isMainChar)
        {
            GameManager.Instance.memStorageTop.SetValue("$isMC", "t");
        }
        else
        {
            GameManager.Instance.memStorageTop.SetValue("$isMC", "f");
        }
        GameManager.Instance.memStorageTop.SetValue("$classHier", GameManager.Instance.topInfo.charClass.ToString());
        GameManager.Instance.memStorageTop.SetValue("$gender", GameManager.Instance.topInfo.charGender.ToString());
        GameManager.Instance.memStorageTop.SetValue("$skin", GameManager.Instance.topInfo.charSkin.ToString());
        // parentType must already be chosen, otherwise the value written here is whatever the slot
        // held before.
        GameManager.Instance.memStorageTop.SetValue("$parentType", GameManager.Instance.topInfo.parentType.ToString());

        GameManager.Instance.memStorageBottom.SetValue("$isTop", false);
        GameManager.Instance.memStorageBottom.SetValue("$playerName", GameManager.Instance.bottomInfo.charName);
        if (GameManager.Instance.bottomInfo.isMainChar)
        {
            GameManager.Instance.memStorageBottom.SetValue("$isMC", "t");
        }
        else
        {
            GameManager.Instance.memStorageBottom.SetValue("$isMC", "f");
        }
        GameManager.Instance.memStorageBottom.SetValue("$classHier", GameManager.Instance.bottomInfo.charClass.ToString());
        GameManager.Instance.memStorageBottom.SetValue("$gender", GameManager.Instance.bottomInfo.charGender.ToString());
        GameManager.Instance.memStorageBottom.SetValue("$skin", GameManager.Instance.bottomInfo.charSkin.ToString());
        GameManager.Instance.memStorageBottom.SetValue("$parentType", GameManager.Instance.bottomInfo.parentType.ToString());

        GameManager.Instance.SetGameFlags();
        GameManager.Instance.SetGameValuesInYarnSpinner();
    }

    private void SetCharData()
    {
        // Skin and hair are picked independently, each from the option arrays for that slot's
        // tone.
        GameManager.Instance.topInfo.skinColor = ChooseColourIndex(GameManager.Instance.topInfo.charSkin, SkinToneHair.Skin);
        GameManager.Instance.topInfo.hairColor = ChooseColourIndex(GameManager.Instance.topInfo.charSkin, SkinToneHair.Hair);

        GameManager.Instance.bottomInfo.skinColor = ChooseColourIndex(GameManager.Instance.bottomInfo.charSkin, SkinToneHair.Skin);
        GameManager.Instance.bottomInfo.hairColor = ChooseColourIndex(GameManager.Instance.bottomInfo.charSkin, SkinToneHair.Hair);
    }

    /// <summary>
    /// Returns a random index into the skin or hair options for the given tone, where Light uses
    /// the light arrays and every other tone uses the dark ones. Random.Range with ints excludes
    /// the upper bound, so a length of 4 gives 0 to 3.
    /// </summary>
    private int ChooseColourIndex(Skintone charSkinTone, SkinToneHair hairOrSkin)
    {
        int val = 0;
        // If any of the four arrays is empty, every character gets index 0, even when its own
        // array has entries.
        if (GameManager.Instance.lightHairOptions.Length == 0 ||
            GameManager.Instance.lightSkinOptions.Length == 0 ||
            GameManager.Instance.darkHairOptions.Length == 0 ||
            GameManager.Instance.darkSkinOptions.Length == 0)
        {
            return val;
        }

        if (charSkinTone == Skintone.Light)
        {
            if (hairOrSkin == SkinToneHair.Skin)
            {
                val = UnityEngine.Random.Range(0, GameManager.Instance.lightSkinOptions.Length);
            }
            else
            {
                val = UnityEngine.Random.Range(0, GameManager.Instance.lightHairOptions.Length);
            }
        }
        else
        {
            if (hairOrSkin == SkinToneHair.Skin)
            {
                val = UnityEngine.Random.Range(0, GameManager.Instance.darkSkinOptions.Length);
            }
            else
            {
                val = UnityEngine.Random.Range(0, GameManager.Instance.darkHairOptions.Length);
            }
        }

        return val;
    }

    /// <summary>
    /// Rolls several chance values from 0 to 99 for each slot and mirrors each one into that slot's
    /// storage under a $ variable.
    /// </summary>
    private void SetPresentCharData()
    {
        GameManager.Instance.topInfo.poorHouseGetSick = UnityEngine.Random.Range(0, 100);
        GameManager.Instance.memStorageTop.SetValue("$getSickHouseChance", GameManager.Instance.topInfo.poorHouseGetSick);
        GameManager.Instance.topInfo.policeProfiling = UnityEngine.Random.Range(0, 100);
        GameManager.Instance.memStorageTop.SetValue("$policeProfileChance", GameManager.Instance.topInfo.policeProfiling);
        GameManager.Instance.topInfo.becomesCaretaker = UnityEngine.Random.Range(0, 100);
        GameManager.Instance.memStorageTop.SetValue("$isCaretakerChance", GameManager.Instance.topInfo.becomesCaretaker);

        GameManager.Instance.bottomInfo.poorHouseGetSick = UnityEngine.Random.Range(0, 100);
        GameManager.Instance.memStorageBottom.SetValue("$getSickHouseChance", GameManager.Instance.bottomInfo.poorHouseGetSick);
        GameManager.Instance.bottomInfo.policeProfiling = UnityEngine.Random.Range(0, 100);
        GameManager.Instance.memStorageBottom.SetValue("$policeProfileChance", GameManager.Instance.bottomInfo.policeProfiling);
        GameManager.Instance.bottomInfo.becomesCaretaker = UnityEngine.Random.Range(0, 100);
        GameManager.Instance.memStorageBottom.SetValue("$isCaretakerChance", GameManager.Instance.bottomInfo.becomesCaretaker);

        // The job2Success rolls are kept on the slots only and are not written to either storage.
        GameManager.Instance.topInfo.job2Success = UnityEngine.Random.Range(0, 100);
        GameManager.Instance.bottomInfo.job2Success = UnityEngine.Random.Range(0, 100);
    }
}
