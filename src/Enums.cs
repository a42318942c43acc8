/*
 * Declares the value sets the game's state uses, such as family makeup, identity, event and
 * disaster branches, education, jobs and scene names; Stats holds the roll cutoffs that choose
 * among several of them.
 */
using UnityEngine;

/// <summary>
/// With no none member, an unassigned Parent field reads HetParents, its zero value; Gender,
/// Skintone, ClassHier and SceneName behave likewise.
/// </summary>
public enum Parent 
{ 
    HetParents,
    SingleMum,
    SingleDad,
    LesParents,
    GayParents
}
public enum Gender 
{ 
    Male,
    Female
}
public enum Skintone 
{ 
    Light,
    Dark
}
public enum PersonType 
{
    /// <summary>
    /// none is the zero value, so an unset field of any enum opening with none reads none.
    /// </summary>
    none,
    RegularFamily,
    Parent1,
    Parent2,
}

public enum DisasterCheck
{
    none,
    ParentSick,
    Burglary
}

/// <summary>
/// Stats gives final-disaster cutoffs 25, 50, 75 and 100 in this same order.
/// </summary>
public enum DisasterChosen
{
    none,
    Flood,
    Earthquake,
    Accident,
    Pandemic
}
public enum EventCheck
{
    none,
    HospitalCheck,
    HouseCheck,
    EnvCheck,
    GradCheck,
    JobCheck,
    Job2Check,
    NatDiCheck
}
/// <summary>
/// Stats orders graduation chances from University down to DropOut, the reverse of this
/// declaration.
/// </summary>
public enum EduLevel
{
    none,
    DropOut,
    HighSchool,
    TradeSchool,
    University
}
public enum Job
{
    none,
    AppEconomy,
    ServiceJob,
    OwnBusiness,
    WhiteCollar,
}
public enum ClassHier
{
    Rich,
    Poor
}
public enum LeanProp
{
    position,
    localPosition,
    x, y, z,
    localX, localY, localZ,
    scale,
    color
}
public enum SceneName
{
    StartingScene,
    CharCreate,
    CharCreate2,
    IntroScene,
    Hospital1,
    Baby1,
    Work1,
    Final,
}
public enum PoliceProfile
{
    none, Trust, Wary, Fear, Distrust,
}
public enum NonParallelCheck
{
    none,MainChar,OtherChar,
}
public enum WeatherFX
{
    none, Snow,
}
public enum SkinToneHair
{
    none, Skin, Hair
}
