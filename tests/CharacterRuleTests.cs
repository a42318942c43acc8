/*
 * Checks how character setup builds the player and the parallel character, and how flag commands
 * change them. Each test boots the world, sets the chosen traits and the relevant Settings
 * chances, and runs character init through Choose. It then reads the two CharacterInfo rows, the
 * Yarn variables and the row objects. The flag tests start a life with the setup scene skipped and
 * send flags through Run as command text, the same way a dialogue would.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Character init and the flags: opposite traits, row order, names, parent bands, flag effects.</summary>
public class CharacterRuleTests : TestWorld
{
    /// <summary>
    /// Sets the difference chance and the three chosen traits on the CharInitManager singleton,
    /// then runs CharacterInit. CharacterInit reads these fields when it is called, so all of them
    /// must be set before that last call.
    /// </summary>
    private static void Choose(ClassHier charClass, Gender gender, Skintone skin, int opposite)
    {
        Settings.Instance.oppDiffPercentage = opposite;
        CharInitManager.Instance.initClass = charClass;
        CharInitManager.Instance.initGender = gender;
        CharInitManager.Instance.initSkin = skin;
        CharInitManager.Instance.CharacterInit();
    }

    /// <summary>
    /// With the difference chance at 100, the other character flips class, gender and skin. At 0 it
    /// keeps class and gender, but the skin still flips, as the last two cases show. In every case
    /// the Rich character takes the top row, so playerOnTop follows the player's class.
    /// </summary>
    [Theory]
    [InlineData(ClassHier.Rich, Gender.Male, Skintone.Light, 100, true, ClassHier.Poor, Gender.Female, Skintone.Dark)]
    [InlineData(ClassHier.Poor, Gender.Male, Skintone.Light, 100, false, ClassHier.Rich, Gender.Female, Skintone.Dark)]
    [InlineData(ClassHier.Rich, Gender.Female, Skintone.Dark, 100, true, ClassHier.Poor, Gender.Male, Skintone.Light)]
    [InlineData(ClassHier.Poor, Gender.Female, Skintone.Dark, 0, false, ClassHier.Poor, Gender.Female, Skintone.Light)]
    [InlineData(ClassHier.Rich, Gender.Male, Skintone.Light, 0, true, ClassHier.Rich, Gender.Male, Skintone.Dark)]
    public void OtherCharacterTakesOppositeTraitsAndTheOrderPutsTheSmallerOnTop(ClassHier charClass, Gender gender, Skintone skin, int opposite, bool playerOnTop, ClassHier otherClass, Gender otherGender, Skintone otherSkin)
    {
        Boot();
        Choose(charClass, gender, skin, opposite);
        Assert.Equal(playerOnTop, Game.topInfo.isMainChar);
        Assert.NotEqual(Game.topInfo.isMainChar, Game.bottomInfo.isMainChar);
        Assert.Equal((charClass, gender, skin), (MainChar.charClass, MainChar.charGender, MainChar.charSkin));
        Assert.Equal((otherClass, otherGender, otherSkin), (OtherChar.charClass, OtherChar.charGender, OtherChar.charSkin));
    }

    [Fact]
    public void OtherNameIsNeverThePlayersAndAnEmptyNameGetsOne()
    {
        Boot();
        Settings.Instance.femaleNames = new[] { "Annie", "Bettina", "Carol" };
        CharInitManager.Instance.playerName = "Annie";
        var names = new SortedSet<string>();
        // Twenty draws from a three-name list. The sorted set must end up holding exactly the two
        // names that differ from the player's. So the player's name is never drawn, and both other
        // names turn up.
        for (int i = 0; i < 20; i++)
        {
            Choose(ClassHier.Rich, Gender.Female, Skintone.Light, 0);
            names.Add(OtherChar.charName);
        }
        Assert.Equal(new[] { "Bettina", "Carol" }, names);
        // An empty player name makes init pick one from the male list for a male player and write
        // it into the save data.
        CharInitManager.Instance.playerName = "";
        Choose(ClassHier.Rich, Gender.Male, Skintone.Light, 100);
        Assert.Contains(MainChar.charName, Settings.Instance.maleNames);
        Assert.Equal(MainChar.charName, SaveManager.Instance.dataInfo.playerName);
    }

    /// <summary>
    /// The four settings act as bands checked in order. A band at 0 is skipped and the next one is
    /// taken, and with all four at 0 the result falls through to SingleDad. The chosen type also
    /// reaches the bottom Yarn store as its enum name.
    /// </summary>
    [Theory]
    [InlineData(100, 100, 100, 100, Parent.HetParents)]
    [InlineData(0, 100, 100, 100, Parent.SingleMum)]
    [InlineData(0, 0, 100, 100, Parent.LesParents)]
    [InlineData(0, 0, 0, 100, Parent.GayParents)]
    [InlineData(0, 0, 0, 0, Parent.SingleDad)]
    public void ParentTypeComesFromItsOwnSettingsBand(int het, int mum, int les, int gay, Parent parent)
    {
        Boot();
        Settings.Instance.hetParents = het;
        Settings.Instance.singleMum = mum;
        Settings.Instance.lesParents = les;
        Settings.Instance.gayParents = gay;
        Choose(ClassHier.Rich, Gender.Male, Skintone.Light, 100);
        Assert.Equal(parent, Game.topInfo.parentType);
        Assert.Equal(parent.ToString(), Var(false, "$parentType"));
    }

    [Fact]
    public void InterracialParentsTakeTheOtherSkinTone()
    {
        Boot();
        Settings.Instance.interracialChance = 100;
        Choose(ClassHier.Rich, Gender.Male, Skintone.Light, 100);
        // The Light player is on top here, so each row's parent takes the other row's tone: Dark
        // above, Light below.
        Assert.Equal((Skintone.Dark, Skintone.Light), (Game.topInfo.parentSkinTone, Game.bottomInfo.parentSkinTone));
        Assert.True(Game.bottomInfo.isParentInterracial);
    }

    /// <summary>
    /// Each summary reads health, education, debt and carer, as in "h1 e0 d0 c0". The cases show
    /// healthHit raising health by one, and healthAdd lowering it by one but never below 0.
    /// Education moves by one either way, and only the named row changes.
    /// </summary>
    [Theory]
    [InlineData("healthHit", "theMC", 0, "h1 e0 d0 c0", "h0 e0 d0 c0")]
    [InlineData("healthAdd", "theMC", 0, "h0 e0 d0 c0", "h0 e0 d0 c0")]
    [InlineData("healthAdd", "notMC", 2, "h2 e0 d0 c0", "h1 e0 d0 c0")]
    [InlineData("goodEducation", "notMC", 0, "h0 e0 d0 c0", "h0 e1 d0 c0")]
    [InlineData("poorEducation", "theMC", 0, "h0 e-1 d0 c0", "h0 e0 d0 c0")]
    [InlineData("inDebt", "theMC", 0, "h0 e0 d1 c0", "h0 e0 d0 c0")]
    [InlineData("isParentalCarer", "notMC", 0, "h0 e0 d0 c0", "h0 e0 d0 c1")]
    public void FlagsChangeOnlyTheCharacterTheyName(string flag, string who, int health, string mainAfter, string otherAfter)
    {
        StartLife("skipSetupScene");
        MainChar.health = OtherChar.health = health;
        Run("<<charFlagTrigger FlagManager " + flag + " " + who + ">>");
        string Summary(CharacterInfo c) => $"h{c.health} e{c.educationLvl} d{c.debt} c{(c.isParentalCarer ? 1 : 0)}";
        Assert.Equal(mainAfter, Summary(MainChar));
        Assert.Equal(otherAfter, Summary(OtherChar));
        if (flag == "isParentalCarer") Assert.Equal("yes", Var(false, "$isCaretaker"));
    }

    /// <summary>
    /// A flag on theMC puts its notice on the top row's panel, and a flag on notMC puts it on the
    /// cloned bottom row. Either way the bad ping sounds exactly once.
    /// </summary>
    [Theory]
    [InlineData("theMC", "0Hospital/0/StatNotice", "StatNotice.policeFear")]
    [InlineData("notMC", "0Hospital(Clone)/0/StatNotice", "StatNotice.policeFear")]
    public void FlagNoticeShowsOnTheNamedCharactersRow(string who, string notice, string sprite)
    {
        StartLife("skipSetupScene");
        Run("<<charFlagTrigger FlagManager policeFear " + who + ">>");
        Assert.Equal(sprite, SpriteOf(notice));
        Assert.Equal(1, Engine.Reports.Count(r => r == "sound: badPing"));
    }

    [Fact]
    public void PipsAreCappedAtTheirCount()
    {
        StartLife("skipSetupScene");
        // Five debt flags raise debt to 5, but only three Debt pip objects appear under the
        // player. At health 0 there are no Health objects at all.
        for (int i = 0; i < 5; i++) Run("<<charFlagTrigger FlagManager inDebt theMC>>");
        Assert.Equal(5, MainChar.debt);
        GameObject player = Named("0Hospital/0/Player");
        Assert.Equal(3, player.GetComponentsInChildren<Transform>().Count(t => t.name.StartsWith("Debt")));
        Assert.DoesNotContain(player.GetComponentsInChildren<Transform>(), t => t.name.StartsWith("Health"));
    }
}
