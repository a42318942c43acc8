/*
 * Pins each ChanceManager dice check at the roll values on either side of its band edges, for Rich
 * and Poor characters. Roll fixes Game.randomChance before a check runs, so DiceCheck reads that
 * number instead of a fresh roll. Each case asserts the route name returned, plus any global flag
 * or CharacterInfo field the check writes. Checks that take a CharacterInfo get a new one per case
 * from Info, so only the fields a case sets differ from the defaults.
 */
using UnityEngine;
using Xunit;

/// <summary>The dice checks at their band edges, for rich and poor, as ChanceManager calls them.</summary>
public class DiceRuleTests : TestWorld
{
    /// <summary>
    /// Each case needs the booted world and its singletons, and xUnit builds a new instance per
    /// case, so booting here runs once for every case.
    /// </summary>
    public DiceRuleTests() => Boot();

    private static CharacterInfo Info(ClassHier charClass, Gender gender = Gender.Male, Skintone skin = Skintone.Light) =>
        new CharacterInfo { charClass = charClass, charGender = gender, charSkin = skin };

    /// <summary>
    /// Sets the shared roll, then returns the singleton so a call chains straight into a check. The
    /// roll stays in place for any later check in the same case.
    /// </summary>
    private static ChanceManager Roll(int roll)
    {
        Game.randomChance = roll;
        return ChanceManager.Instance;
    }

    /// <summary>
    /// Rich splits at 5 and Poor at 33. A roll of 4 goes to firstSick for Rich and 32 does for
    /// Poor, and the next value up gives regular.
    /// </summary>
    [Theory]
    [InlineData(ClassHier.Rich, 4, "firstSick")]
    [InlineData(ClassHier.Rich, 5, "regular")]
    [InlineData(ClassHier.Poor, 32, "firstSick")]
    [InlineData(ClassHier.Poor, 33, "regular")]
    public void HospitalCheckSplitsAtTheClassBand(ClassHier charClass, int roll, string route) =>
        Assert.Equal(route, Roll(roll).hosCheck.DiceCheck(charClass));

    /// <summary>
    /// Rich below 40 gets moreRich. For Poor the edge values give regular at 59, mould at 60,
    /// overcrowded at 73 and heating at 87.
    /// </summary>
    [Theory]
    [InlineData(ClassHier.Rich, 39, "moreRich")]
    [InlineData(ClassHier.Rich, 40, "regular")]
    [InlineData(ClassHier.Poor, 59, "regular")]
    [InlineData(ClassHier.Poor, 60, "mould")]
    [InlineData(ClassHier.Poor, 73, "overcrowded")]
    [InlineData(ClassHier.Poor, 87, "heating")]
    public void HouseCheckFollowsTheHouseBands(ClassHier charClass, int roll, string route) =>
        Assert.Equal(route, Roll(roll).houseCheck.DiceCheck(charClass));

    /// <summary>
    /// Rich crime sits below 20, with public utilities from 20 and food at 80. Poor rolls of 40 and
    /// 79 land on banks and schools.
    /// </summary>
    [Theory]
    [InlineData(ClassHier.Rich, 19, "richCrime")]
    [InlineData(ClassHier.Rich, 20, "richPublicUt")]
    [InlineData(ClassHier.Poor, 40, "poorBanks")]
    [InlineData(ClassHier.Poor, 79, "poorSchools")]
    [InlineData(ClassHier.Rich, 80, "richFood")]
    public void EnvironmentCheckFollowsTheEnvironmentBands(ClassHier charClass, int roll, string route) =>
        Assert.Equal(route, Roll(roll).envCheck.DiceCheck(charClass));

    /// <summary>
    /// A roll under 33 routes to the health branch and raises Game.isParentSick for either class.
    /// The test switch forces the other route and leaves the flag down, even on a roll of 0.
    /// </summary>
    [Theory]
    [InlineData(ClassHier.Rich, 32, false, "richHealth", true)]
    [InlineData(ClassHier.Rich, 33, false, "richOther", false)]
    [InlineData(ClassHier.Poor, 32, false, "poorHealth", true)]
    [InlineData(ClassHier.Poor, 0, true, "poorOther", false)]
    public void ParentSickCheckSetsTheFlagBelowTheShockChance(ClassHier charClass, int roll, bool turnedOff, string route, bool sick)
    {
        TestManager.Instance.turnOffParentsSick = turnedOff;
        Assert.Equal(route, Roll(roll).sickCheck.DiceCheck(charClass));
        Assert.Equal(sick, Game.isParentSick);
    }

    /// <summary>
    /// Burglary uses the same edge: 32 burgles and sets Game.isBurglared, and 33 does not. The test
    /// switch suppresses it even on a roll of 0.
    /// </summary>
    [Theory]
    [InlineData(ClassHier.Poor, 32, false, "poorBurglary", true)]
    [InlineData(ClassHier.Rich, 32, false, "richBurglary", true)]
    [InlineData(ClassHier.Rich, 33, false, "richNoBurglary", false)]
    [InlineData(ClassHier.Rich, 0, true, "richNoBurglary", false)]
    public void BurglaryCheckSetsTheFlagBelowTheShockChance(ClassHier charClass, int roll, bool turnedOff, string route, bool burgled)
    {
        TestManager.Instance.turnOffBurglary = turnedOff;
        Assert.Equal(route, Roll(roll).burCheck.DiceCheck(charClass));
        Assert.Equal(burgled, Game.isBurglared);
    }

    /// <summary>
    /// In these cases the edges fall at 25, 50 and 75 for either class. The chosen disaster is
    /// written into the CharacterInfo passed in as well as named in the route.
    /// </summary>
    [Theory]
    [InlineData(ClassHier.Rich, 24, "richFlood", DisasterChosen.Flood)]
    [InlineData(ClassHier.Poor, 25, "poorEarthquake", DisasterChosen.Earthquake)]
    [InlineData(ClassHier.Rich, 50, "richAccident", DisasterChosen.Accident)]
    [InlineData(ClassHier.Poor, 75, "poorPandemic", DisasterChosen.Pandemic)]
    public void FinalDisasterCheckPicksTheDisasterOfTheBand(ClassHier charClass, int roll, string route, DisasterChosen disaster)
    {
        CharacterInfo info = Info(charClass);
        Assert.Equal(route, Roll(roll).natDiCheck.DiceCheck(info));
        Assert.Equal(disaster, info.finalDisaster);
    }

    /// <summary>
    /// With education 0, Rich gets University below 70, TradeSchool at 70, HighSchool at 90 and
    /// DropOut at 97. Poor gets University at 9, HighSchool at 30 and DropOut at 70. Education
    /// moves the edges: Rich at 75 with education 2 still reaches University, while Poor at 5 with
    /// education −1 falls to TradeSchool. A sick parent also moves Poor down: TradeSchool at 5, and
    /// HighSchool at 0 when the character is the carer.
    /// </summary>
    [Theory]
    [InlineData(ClassHier.Rich, 69, 0, false, false, "richUni", EduLevel.University)]
    [InlineData(ClassHier.Rich, 70, 0, false, false, "richTrade", EduLevel.TradeSchool)]
    [InlineData(ClassHier.Rich, 90, 0, false, false, "richHighSchool", EduLevel.HighSchool)]
    [InlineData(ClassHier.Rich, 97, 0, false, false, "richDropOut", EduLevel.DropOut)]
    [InlineData(ClassHier.Poor, 9, 0, false, false, "poorUni", EduLevel.University)]
    [InlineData(ClassHier.Poor, 30, 0, false, false, "poorHighSchool", EduLevel.HighSchool)]
    [InlineData(ClassHier.Poor, 70, 0, false, false, "poorDropOut", EduLevel.DropOut)]
    [InlineData(ClassHier.Rich, 75, 2, false, false, "richUni", EduLevel.University)]
    [InlineData(ClassHier.Poor, 5, -1, false, false, "poorTrade", EduLevel.TradeSchool)]
    [InlineData(ClassHier.Poor, 0, 0, true, true, "poorHighSchool", EduLevel.HighSchool)]
    [InlineData(ClassHier.Poor, 5, 0, true, false, "poorTrade", EduLevel.TradeSchool)]
    public void GraduationBandsMoveWithEducationAndASickParent(ClassHier charClass, int roll, int education, bool parentSick, bool carer, string route, EduLevel level)
    {
        // The check reads the character's two fields and the global sick-parent flag, so all three
        // are set before the roll.
        CharacterInfo info = Info(charClass);
        info.educationLvl = education;
        info.isParentalCarer = carer;
        Game.isParentSick = parentSick;
        Assert.Equal(route, Roll(roll).gradCheck.DiceCheck(info));
        Assert.Equal(level, info.eduLevel);
    }

    /// <summary>
    /// The bands depend on education. Rich University gives own business below 20 and white collar
    /// from 20. Rich DropOut gives app below 20, service from 20 and own business at 50. With
    /// caring set, Poor HighSchool at 50 and DropOut at 79 both give app. Without it, HighSchool at
    /// 45 and DropOut at 70 give service.
    /// </summary>
    [Theory]
    [InlineData(ClassHier.Rich, EduLevel.University, 19, false, "richOwnBusiness", Job.OwnBusiness)]
    [InlineData(ClassHier.Rich, EduLevel.University, 20, false, "richWhiteCollar", Job.WhiteCollar)]
    [InlineData(ClassHier.Rich, EduLevel.TradeSchool, 69, false, "richOwnBusiness", Job.OwnBusiness)]
    [InlineData(ClassHier.Rich, EduLevel.HighSchool, 39, false, "richService", Job.ServiceJob)]
    [InlineData(ClassHier.Rich, EduLevel.HighSchool, 40, false, "richOwnBusiness", Job.OwnBusiness)]
    [InlineData(ClassHier.Rich, EduLevel.DropOut, 19, false, "richApp", Job.AppEconomy)]
    [InlineData(ClassHier.Rich, EduLevel.DropOut, 20, false, "richService", Job.ServiceJob)]
    [InlineData(ClassHier.Rich, EduLevel.DropOut, 50, false, "richOwnBusiness", Job.OwnBusiness)]
    [InlineData(ClassHier.Poor, EduLevel.University, 0, false, "poorWhiteCollar", Job.WhiteCollar)]
    [InlineData(ClassHier.Poor, EduLevel.TradeSchool, 19, false, "poorOwnBusiness", Job.OwnBusiness)]
    [InlineData(ClassHier.Poor, EduLevel.HighSchool, 44, false, "poorApp", Job.AppEconomy)]
    [InlineData(ClassHier.Poor, EduLevel.HighSchool, 45, false, "poorService", Job.ServiceJob)]
    [InlineData(ClassHier.Poor, EduLevel.HighSchool, 90, false, "poorOwnBusiness", Job.OwnBusiness)]
    [InlineData(ClassHier.Poor, EduLevel.HighSchool, 50, true, "poorApp", Job.AppEconomy)]
    [InlineData(ClassHier.Poor, EduLevel.DropOut, 70, false, "poorService", Job.ServiceJob)]
    [InlineData(ClassHier.Poor, EduLevel.DropOut, 79, true, "poorApp", Job.AppEconomy)]
    public void JobCheckFollowsEducationAndACaringParent(ClassHier charClass, EduLevel level, int roll, bool caring, string route, Job job)
    {
        CharacterInfo info = Info(charClass);
        info.eduLevel = level;
        info.isParentalCarer = caring;
        // The caring cases set both the character flag and the global sick flag, so the two always
        // agree in this test.
        Game.isParentSick = caring;
        Assert.Equal(route, Roll(roll).jobCheck.DiceCheck(info));
        Assert.Equal(job, info.job);
    }

    /// <summary>
    /// At 19 a Rich character goes to richChildren, while with kids turned off a Poor one at 19
    /// takes its job route. At a roll of 50, job2Success decides the outcome against a level that
    /// depends on class, gender and skin. For a Poor dark-skinned woman in white collar, 19
    /// succeeds and 20 fails, while a dark-skinned man succeeds at 39. The app and Poor
    /// own-business cases return a route with no success split.
    /// </summary>
    [Theory]
    [InlineData(ClassHier.Rich, Job.WhiteCollar, Gender.Male, Skintone.Light, 19, 0, false, "richChildren")]
    [InlineData(ClassHier.Poor, Job.ServiceJob, Gender.Male, Skintone.Light, 19, 0, true, "poorService")]
    [InlineData(ClassHier.Rich, Job.WhiteCollar, Gender.Male, Skintone.Light, 50, 94, false, "richWhiteCollarSuccess")]
    [InlineData(ClassHier.Rich, Job.WhiteCollar, Gender.Female, Skintone.Dark, 50, 40, false, "richWhiteCollarFail")]
    [InlineData(ClassHier.Rich, Job.OwnBusiness, Gender.Male, Skintone.Light, 50, 60, false, "richOwnBusinessSuccess")]
    [InlineData(ClassHier.Rich, Job.ServiceJob, Gender.Male, Skintone.Dark, 50, 51, false, "richServiceJobFail")]
    [InlineData(ClassHier.Rich, Job.AppEconomy, Gender.Male, Skintone.Dark, 50, 0, false, "richApp")]
    [InlineData(ClassHier.Poor, Job.WhiteCollar, Gender.Male, Skintone.Dark, 50, 39, false, "poorWhiteCollarSuccess")]
    [InlineData(ClassHier.Poor, Job.WhiteCollar, Gender.Female, Skintone.Dark, 50, 19, false, "poorWhiteCollarSuccess")]
    [InlineData(ClassHier.Poor, Job.WhiteCollar, Gender.Female, Skintone.Dark, 50, 20, false, "poorWhiteCollarFail")]
    [InlineData(ClassHier.Poor, Job.OwnBusiness, Gender.Female, Skintone.Light, 50, 0, false, "poorOwnBusiness")]
    public void SecondJobFollowsTheJobAndTheLooks(ClassHier charClass, Job job, Gender gender, Skintone skin, int roll, int success, bool noKids, string route)
    {
        TestManager.Instance.turnOffKids = noKids;
        CharacterInfo info = Info(charClass, gender, skin);
        info.job = job;
        info.job2Success = success;
        Assert.Equal(route, Roll(roll).job2Check.DiceCheck(info));
    }

    /// <summary>
    /// A roll of 0 drives the environment check into its profiling step. The top character's
    /// policeProfiling is read against bands set by class, gender and skin. Rich light men distrust
    /// at 1 and trust at 2. Poor dark women give distrust at 6, fear at 7, wary at 60 and trust at
    /// 80. The result is also written as a lowercase word into the top Yarn store.
    /// </summary>
    [Theory]
    [InlineData(ClassHier.Rich, Gender.Male, Skintone.Light, 1, PoliceProfile.Distrust, "distrust")]
    [InlineData(ClassHier.Rich, Gender.Male, Skintone.Light, 2, PoliceProfile.Trust, "trust")]
    [InlineData(ClassHier.Rich, Gender.Female, Skintone.Light, 0, PoliceProfile.Distrust, "distrust")]
    [InlineData(ClassHier.Rich, Gender.Male, Skintone.Dark, 79, PoliceProfile.Distrust, "distrust")]
    [InlineData(ClassHier.Rich, Gender.Female, Skintone.Dark, 30, PoliceProfile.Trust, "trust")]
    [InlineData(ClassHier.Poor, Gender.Male, Skintone.Light, 10, PoliceProfile.Wary, "wary")]
    [InlineData(ClassHier.Poor, Gender.Female, Skintone.Light, 19, PoliceProfile.Wary, "wary")]
    [InlineData(ClassHier.Poor, Gender.Male, Skintone.Dark, 89, PoliceProfile.Wary, "wary")]
    [InlineData(ClassHier.Poor, Gender.Female, Skintone.Dark, 6, PoliceProfile.Distrust, "distrust")]
    [InlineData(ClassHier.Poor, Gender.Female, Skintone.Dark, 7, PoliceProfile.Fear, "fear")]
    [InlineData(ClassHier.Poor, Gender.Female, Skintone.Dark, 60, PoliceProfile.Wary, "wary")]
    [InlineData(ClassHier.Poor, Gender.Female, Skintone.Dark, 80, PoliceProfile.Trust, "trust")]
    public void CrimeRollProfilesByClassGenderAndSkin(ClassHier charClass, Gender gender, Skintone skin, int chance, PoliceProfile profile, string stored)
    {
        // The check profiles the top row, so the test replaces that character outright.
        Game.topInfo = Info(charClass, gender, skin);
        Game.topInfo.policeProfiling = chance;
        Game.memStorageTop.SetValue("$isPoliceProfiled", "trust");
        Roll(0).envCheck.DiceCheck(charClass);
        Assert.Equal(profile, Game.topInfo.isPoliceProfiled);
        Assert.Equal(stored, Var(true, "$isPoliceProfiled"));
    }
}
