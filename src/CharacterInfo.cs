/*
 * Serializable record of one character's traits and story outcomes, which Unity can store with the
 * objects that hold it; other classes read fields such as charClass and finalDisaster.
 */
using UnityEngine;

[System.Serializable]
public class CharacterInfo
{
    public string charName;
    public bool isMainChar;
    public ClassHier charClass;
    public Gender charGender;
    public Skintone charSkin;
    public bool isNonBinary;
    /// <summary>
    /// These defaults hold for a new instance unless another value is assigned: a 0.01 death
    /// chance, University, WhiteCollar, a Flood ending and Trust.
    /// </summary>
    public float deathChance = 0.01f;
    public int health;
    public int debt;
    public int educationLvl;
    public EduLevel eduLevel = EduLevel.University;
    public Job job = Job.WhiteCollar;
    public bool isDead;
    public int skinColor;
    public int hairColor;
    public Parent parentType;
    public bool isParentInterracial;
    public Skintone parentSkinTone;
    public int parent2SkinColor;
    public int parent2HairColor;
    public bool isParentalCarer;
    public DisasterChosen finalDisaster = DisasterChosen.Flood;
    public PoliceProfile isPoliceProfiled = PoliceProfile.Trust;
    public int poorHouseGetSick;
    public int policeProfiling;
    public int becomesCaretaker;
    public int job2Success;
}
