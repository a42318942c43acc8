/*
 * Drives the game by handing dialogue commands and player clicks to the host, then checks the
 * engine world: the current scene, scene-load reports, which objects are active, sprite names,
 * animator flags, panel positions and legend text. Each test starts from a fresh world built by
 * Boot or StartLife, whose switches pick the starting scene. Fields on GameManager's top and
 * bottom character info are set before the command that reads them, and the wait lines run between
 * a command and the checks on its results.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Scene changes, the panels' branch pictures and families, the odds menu's legends, and the final scene per disaster and class.</summary>
public class SceneRuleTests : TestWorld
{
    /// <summary>
    /// Each row pairs a changeScene argument with the expected SceneName and an object that must be
    /// active afterwards; a null name marks an argument that loads nothing and leaves currentScene
    /// at StartingScene.
    /// </summary>
    [Theory]
    [InlineData("charCreate", SceneName.CharCreate, "CharCreate")]
    [InlineData("startLife", SceneName.IntroScene, "0Intro")]
    [InlineData("atHospital", SceneName.Hospital1, "0Hospital")]
    [InlineData("childhood", SceneName.Baby1, "2School")]
    [InlineData("job", SceneName.Work1, "2Omen")]
    [InlineData("final", SceneName.Final, "FinalSceneSetup")]
    [InlineData("nowhere", SceneName.StartingScene, null)]
    public void ChangeSceneKnowsItsSceneNames(string name, SceneName scene, string shown)
    {
        Boot();
        // Loads are counted before the command so the check below measures only the loads that
        // this command caused, not those from Boot.
        int loads = Engine.Reports.Count(r => r.StartsWith("scene loaded"));
        Run("<<changeScene GameManager " + name + ">>", "<<wait 3>>");
        Assert.Equal(scene, Game.currentScene);
        Assert.Equal(shown == null ? loads : loads + 1, Engine.Reports.Count(r => r.StartsWith("scene loaded")));
        if (shown != null) Assert.True(Shown(shown));
        // ExitButton is active exactly when a scene was loaded, so it is absent in the "nowhere"
        // row.
        Assert.Equal(shown != null, Shown("ExitButton"));
    }

    /// <summary>
    /// The sprite names are suffixes under FinalSceneSetup; a null family means the top FamilyFace
    /// has no sprite. Only the Flood row with a rich top expects notCrackedFloor.
    /// </summary>
    [Theory]
    [InlineData(DisasterChosen.Flood, ClassHier.Rich, ClassHier.Rich, "flood_bg.richBg", "rich_flood_mc.malePlayerBody", null, "notCrackedFloor")]
    [InlineData(DisasterChosen.Earthquake, ClassHier.Poor, ClassHier.Rich, "quake_bg.poorBg", "poor_quake_mc.malePlayerBody", "poor_quake_fam.face", "crackedFloor")]
    [InlineData(DisasterChosen.Accident, ClassHier.Poor, ClassHier.Poor, "acc_bg.poorBg", "poor_acc_mc.malePlayerBody", null, "crackedFloor")]
    [InlineData(DisasterChosen.Pandemic, ClassHier.Poor, ClassHier.Rich, "pandemic_bg.poorBg", "poor_pandemic_mc.malePlayerBody", "poor_pandemic_fam.face", "crackedFloor")]
    [InlineData(DisasterChosen.Pandemic, ClassHier.Rich, ClassHier.Poor, "pandemic_bg.richBg", "rich_pandemic_mc.malePlayerBody", null, "crackedFloor")]
    public void FinalPanelsShowEachDisasterByClass(DisasterChosen disaster, ClassHier topClass, ClassHier bottomClass, string bg, string body, string family, string floor)
    {
        StartLife("skipBabyScene");
        // These are set after StartLife, replacing the character-creation values, and before the
        // final scene loads so that its setup reads them.
        Game.topInfo.finalDisaster = disaster;
        Game.topInfo.charClass = topClass;
        Game.topInfo.charGender = Gender.Male;
        Game.bottomInfo.charClass = bottomClass;
        Run("<<changeScene GameManager final>>", "<<wait 3>>");
        Assert.Equal("FinalSceneSetup." + bg, SpriteOf("TopPanel/Bg"));
        Assert.Equal("FinalSceneSetup." + body, SpriteOf("TopPanel/MCBody"));
        Assert.Equal(family == null ? null : "FinalSceneSetup." + family, SpriteOf("TopPanel/FamilyFace"));
        Assert.Equal("ChangeGlassFloor." + floor, Named("GlassFloor").GetComponent<Image>().sprite.name);
        Run("<<floorBreak FinalSceneSetup top>>");
        Animator top = Named("TopFloor").GetComponent<Animator>();
        // A rich top panel only cracks and a poor one only breaks; the tuple checks both flags in
        // one assertion.
        Assert.Equal((topClass == ClassHier.Rich, topClass == ClassHier.Poor), (top.GetBool("FloorCracks"), top.GetBool("FloorBreaks")));
        Run("<<wait 5>>");
        // Five waits later, a poor panel has dropped below y = -10 and a rich one has not, on both
        // sides.
        Assert.Equal(topClass == ClassHier.Poor, Named("TopPanel").transform.position.y < -10);
        Assert.Equal(bottomClass == ClassHier.Poor, Named("BottomPanel").transform.position.y < -10);
    }

    /// <summary>
    /// With profiling 99 on top and 0 on the bottom, each roll selects a route; the bottom panel is
    /// the "(Clone)" copy of 1Street. For example, roll 10 expects crime_rich_reg on top and
    /// crime_poor_profile on the bottom.
    /// </summary>
    [Theory]
    [InlineData(10, "crime_rich_reg", "crime_poor_profile")]
    [InlineData(30, "pubUt_male_rich", "pubUt_female_poor")]
    [InlineData(50, "banks_male_rich", "banks_female_poor")]
    [InlineData(70, "sprite_rich_schools", "sprite_poor_schools")]
    public void EnvironmentPanelsShowTheRolledRouteForEachLook(int roll, string top, string bottom)
    {
        StartLife("skipHospitalScene");
        Game.topInfo.policeProfiling = 99;
        Game.bottomInfo.policeProfiling = 0;
        // Fixing randomChance makes the chosen branch deterministic.
        Game.randomChance = roll;
        Object.FindObjectOfType<PlayerSceneCont>().SetupFuturePanelsForBranching(EventCheck.EnvCheck, 1, 0);
        Assert.Equal("Fam_EnvCheck." + top + ".face", SpriteOf("1Street/1/Family/Face"));
        Assert.Equal("Fam_EnvCheck." + bottom + ".face", SpriteOf("1Street(Clone)/1/Family/Face"));
        Assert.Equal("MC_EnvCheck." + top + ".playerFace", SpriteOf("1Street/1/Player/Face"));
        Assert.Equal("MC_EnvCheck." + bottom + ".playerFace", SpriteOf("1Street(Clone)/1/Player/Face"));
    }

    /// <summary>
    /// The parent type decides whether a father face exists and whether the second family member's
    /// hair is visible (alpha 1 or 0).
    /// </summary>
    [Theory]
    [InlineData(Parent.HetParents, false, true, "rich_female.face", "rich_male2.face")]
    [InlineData(Parent.SingleMum, false, false, "rich_female.face", null)]
    [InlineData(Parent.GayParents, true, true, "rich_male.face", "rich_male2.face")]
    [InlineData(Parent.SingleDad, true, false, "rich_male.face", null)]
    public void FamiliesFollowTheParentType(Parent parent, bool interracial, bool secondShown, string mother, string father)
    {
        StartLife("skipSetupScene");
        Game.topInfo.parentType = parent;
        Game.topInfo.isParentInterracial = interracial;
        Game.topInfo.parentSkinTone = Skintone.Dark;
        Game.topInfo.parent2SkinColor = 1;
        Game.topInfo.parent2HairColor = 2;
        Run("<<changeScene GameManager childhood>>", "<<wait 3>>");
        Assert.Equal("ChangeParent." + mother, SpriteOf("0Home/1/Mother/FamFace"));
        // A father may be inactive, so this uses GameObject.Find with ?. instead of Named, which
        // would throw.
        Assert.Equal(father == null ? null : "ChangeParent." + father, GameObject.Find("0Home/1/Father/FamFace")?.GetComponent<SpriteRenderer>().sprite.name);
        SpriteRenderer hair = Named("1Street/3/Family2/Hair").GetComponent<SpriteRenderer>();
        Assert.Equal(secondShown ? 1f : 0f, hair.color.a);
        if (secondShown)
            Assert.Equal(interracial ? Game.darkHairOptions[2] : Game.lightHairOptions[Game.topInfo.hairColor], hair.color);
    }

    /// <summary>
    /// After one full roll and five panels, a second roll must again show all four disasters, in
    /// red, yellow, green, blue order, on both sides.
    /// </summary>
    [Fact]
    public void EachRollShowsItsOwnLegendsAfterARollThatHidSome()
    {
        StartLife("skipBabyScene");
        Run("<<rollDice ChanceManager>>", "click RollDice", "<<wait 3>>", "click EndRoll");
        for (int i = 0; i < 5; i++) Run("<<nextPanel GameManager>>");
        Run("<<rollDice ChanceManager>>");
        foreach (string side in new[] { "Top", "Bottom" })
            Assert.Equal(new[] { "A Massive Flood", "Devastating Earthquake", "Traffic Accident", "Global Pandemic" },
                new[] { "red", "yellow", "green", "blue" }.Select(c => Named(side + c + "Legend").GetComponent<TextMeshProUGUI>().text));
    }
}
