/*
 * Drives the whole game end to end, each test starting with Boot or StartLife. Run is then fed the
 * same inputs a player or a Yarn command would give: clicks, typed text, trigger entries, held
 * keys, waits and command lines. Assertions read scene objects by path, sprite names, Yarn
 * variables, the shared Game state and the Engine report list. Sounds, music, scene loads,
 * dialogue starts, links and quits appear in that list in order. The save file on disk is shared
 * state: some tests write it before booting, and others read it back after a change.
 */
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One short test a job (shared/DESIGN.md), each run from the start the game uses.</summary>
public class JobTests : TestWorld
{
    [Fact]
    public void BootLoadsTheSaveAndShowsTheNameScreen()
    {
        // A save written before Boot is loaded at start. The saved name fills the input, and the
        // saved level, here 0.3, becomes the effects volume.
        File.WriteAllText(SaveFile, "{\"playerName\":\"Mira\",\"hasCompletedOnce\":true,\"soundLevel\":0.3}");
        Boot();
        Assert.Equal("Mira", Named("NameInput").GetComponent<TMP_InputField>().text);
        Assert.True(Shown("OpeningTitle"));
        Assert.False(Shown("QuickChooser"));
        Assert.Equal(0.3f, Named("SFX").GetComponent<AudioSource>().volume, 3);
        Assert.Contains("scene loaded: StartingScene", Engine.Reports);
        // Game's two storages are the exact components on the two dialogue runners. Anything
        // written through Game therefore shows in the runners' Yarn variables.
        Assert.Same(Named("DialogueRunnerTop").GetComponent<Yarn.Unity.InMemoryVariableStorage>(), Game.memStorageTop);
        Assert.Same(Named("DialogueRunnerBottom").GetComponent<Yarn.Unity.InMemoryVariableStorage>(), Game.memStorageBottom);
    }

    [Fact]
    public void BootShowsTheQuickChooserWhenTesting()
    {
        Boot("testCharChoose");
        Assert.True(Shown("QuickChooser"));
        Assert.False(Shown("EnterNameScreen"));
    }

    [Fact]
    public void NameEntryTakesTheNameFadesAndStartsTheMusic()
    {
        Boot();
        // The first click comes straight after the scene change and leaves the name empty. Only
        // after the three-second wait does a second click take the name.
        Run("type NameInput Alex", "<<changeScene GameManager charCreate>>", "click NameOK");
        Assert.Equal("", CharInitManager.Instance.playerName);
        Run("<<wait 3>>", "click NameOK", "<<wait 3>>");
        Assert.Equal("Alex", CharInitManager.Instance.playerName);
        Assert.False(Shown("EnterNameScreen"));
        Assert.Equal(1, Count("sound: gameStart"));
        // The opening music must be the latest report, and the fader has cleared to alpha 0 once
        // the entry is done.
        Assert.Equal("music: openingElevator", Engine.Reports.Last());
        Assert.Equal(0f, SceneControllerManager.Instance.faderCanvasGroup.alpha, 3);
    }

    [Fact]
    public void CharacterCreationWalkRecordsEachChoice()
    {
        Boot();
        // The entries choose class, gender and skin in turn, ending on Poor, Female and Dark. The
        // two colour triggers tint the shirt and the teleporter.
        Run("click NameOK", "<<wait 3>>", "<<changeScene GameManager charCreate>>", "<<wait 3>>",
            "enter 0/Player Door", "enter 1/Player Stairs", "enter PlayerShirt ShirtColour", "enter 2/Player Female",
            "enter PlayerTeleporter TeleporterColour", "enter PlayerTeleporter Dark");
        Assert.Equal((ClassHier.Poor, Gender.Female, Skintone.Dark), (CharInitManager.Instance.initClass, CharInitManager.Instance.initGender, CharInitManager.Instance.initSkin));
        Assert.Equal("ColliderNewPanel.panel2GenderPoor", SpriteOf("2/PanelBg"));
        Assert.Equal("ColliderNewPanel.panel3SkinPoor", SpriteOf("3/PanelBg"));
        Assert.Equal(0.9f, Named("PlayerShirt").GetComponent<SpriteRenderer>().color.b, 3);
        Assert.Equal(0.9f, Named("PlayerTeleporter").GetComponent<SpriteRenderer>().color.r, 3);
        Assert.Equal("music: distortedElevator", Engine.Reports.First(r => r.StartsWith("music: d")));
        // The confirm button stays hidden until the last panel's background has switched, two
        // seconds after the final choice.
        Assert.False(Shown("CharInitOK"));
        Run("<<wait 2>>");
        Assert.Equal("AutoSeqChangeBg.poorBg", SpriteOf("6/PanelBg"));
        Assert.True(Shown("CharInitOK"));
    }

    [Fact]
    public void QuickChooserButtonsCycleTheTextsThatCharacterInitReads()
    {
        Boot("testCharChoose");
        Settings.Instance.oppDiffPercentage = 0;
        // Each button cycles its text. One class click and one gender click reach Poor and Female,
        // while two skin clicks return to Light. QuickOK then reads the texts back into the main
        // character.
        Run("click ClassButton", "click GenderButton", "click SkinButton", "click SkinButton", "type QuickName Alex");
        Assert.Equal("Poor Female Light", Named("ClassText").GetComponent<TextMeshProUGUI>().text + " " + Named("GenderText").GetComponent<TextMeshProUGUI>().text + " " + Named("SkinText").GetComponent<TextMeshProUGUI>().text);
        Run("click QuickOK");
        Assert.Equal(("Alex", ClassHier.Poor, Gender.Female, Skintone.Light), (MainChar.charName, MainChar.charClass, MainChar.charGender, MainChar.charSkin));
    }

    [Fact]
    public void CharacterInitMakesTheParallelCharacterSetsYarnAndStartsLife()
    {
        // The parallel character comes out fully opposite here, Poor Female Dark on the bottom
        // row. Yarn values arrive typed: names and the class as text, $isMC as "t", and the police
        // numbers as floats copied from Settings and from the bottom character.
        StartLife();
        Assert.Equal(SceneName.IntroScene, Game.currentScene);
        Assert.Contains("scene loaded: IntroScene", Engine.Reports);
        Assert.Equal((ClassHier.Poor, Gender.Female, Skintone.Dark), (OtherChar.charClass, OtherChar.charGender, OtherChar.charSkin));
        Assert.True(Game.topInfo.isMainChar);
        Assert.NotEqual("Alex", OtherChar.charName);
        Assert.Contains(OtherChar.charName, Settings.Instance.femaleNames);
        Assert.Equal(Game.topInfo.parentType, Game.bottomInfo.parentType);
        Assert.Equal("Alex", Var(true, "$playerName"));
        Assert.Equal("t", Var(true, "$isMC"));
        Assert.Equal("Poor", Var(false, "$classHier"));
        Assert.Equal(OtherChar.charName, Var(true, "$startOtherName"));
        Assert.Equal("regular", Var(false, "$isFirstSickBranch"));
        Assert.Equal((float)Settings.Instance.policeProfilePoorDarkFemaleFear, Var(false, "$policeProfilePoorDarkFemaleFear"));
        Assert.Equal((float)Game.bottomInfo.policeProfiling, Var(false, "$policeProfileChance"));
        // Init also saves, so the name is on disk before any later change.
        Assert.Contains("\"playerName\":\"Alex\"", File.ReadAllText(SaveFile));
    }

    [Fact]
    public void SceneChangeFadesUnloadsLoadsAndShowsTheButtons()
    {
        StartLife();
        Assert.True(Shown("ExitButton"));
        // The current scene switches at once, but the old set stays shown until the fade is done.
        // The unload of the old scene is reported before the load of the new one.
        Run("<<changeScene GameManager atHospital>>");
        Assert.Equal(SceneName.Hospital1, Game.currentScene);
        Assert.True(Shown("0Intro"));
        Run("<<wait 3>>");
        Assert.False(Shown("0Intro"));
        Assert.True(Shown("0Hospital/0"));
        Assert.Equal(new[] { "scene unloaded: IntroScene", "scene loaded: Hospital1" }, Engine.Reports.Where(r => r.StartsWith("scene")).TakeLast(2));
        Assert.True(Shown("SoundButtons"));
    }

    [Fact]
    public void ComicPanelsAreSetUpForEachRowAfterALoad()
    {
        StartLife("skipSetupScene");
        GameObject bottom = Named("0Hospital(Clone)");
        // The bottom row is a clone of the loaded set, moved to GameManager.bottomPanelSetY, which
        // gives it the (Clone) suffix in its paths. Each row's sprites follow its own character's
        // class and gender.
        Assert.Equal(GameManager.bottomPanelSetY, bottom.transform.position.y, 3);
        Assert.Equal("ChangePlayer.richMCSprites.malePlayerBody", SpriteOf("0Hospital/0/Player/Body"));
        Assert.Equal("ChangePlayer.poorMCSprites.femalePlayerBody", SpriteOf("0Hospital(Clone)/0/Player/Body"));
        Assert.Equal("ChangePerson.poorChar.face", SpriteOf("0Hospital(Clone)/0/Family/Face"));
        Assert.Equal("ChangeBg.bgSprites.poorBg", SpriteOf("0Hospital(Clone)/0/Bg"));
        // Only the first panel's face is opaque, and later faces start at alpha 0. The face colour
        // comes from Game.lightSkinOptions, indexed by the top character's skinColor.
        Assert.Equal(0f, Named("0Hospital/1/Player/Face").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(1f, Named("0Hospital/0/Player/Face").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(Game.lightSkinOptions[Game.topInfo.skinColor], Named("0Hospital/0/Player/Face").GetComponent<SpriteRenderer>().color);
        Assert.Equal(OtherChar.charName, Named("BottomNameTag/NameText").GetComponent<TextMeshProUGUI>().text);
        Assert.Equal("PlayerNameDisplay.nameMCTag", Named("TopNameTag/NameImage").GetComponent<Image>().sprite.name);
        Assert.Equal((0, 0), (Game.panelSetNum, Game.panelNum));
        Assert.Equal(Named("0Hospital/0").transform.position.x, Named("MainPlayer").transform.position.x);
    }

    [Fact]
    public void NextPanelGreysTheFinishedPanelAndMovesThePlayerOn()
    {
        StartLife("skipSetupScene");
        // Moving on greys the finished top panel, shows the next bottom panel's face, and puts
        // MainPlayer on the next panel's x. After a second the long sprite shows, lined up on the
        // bottom row. A second step from panel 1 opens set 1 at panel 0.
        Run("<<nextPanel GameManager>>");
        Assert.Equal((0, 1), (Game.panelSetNum, Game.panelNum));
        Assert.True(Shown("0Hospital/0/GreyOut"));
        Assert.False(Shown("0Hospital(Clone)/1/GreyOut"));
        Assert.Equal(1f, Named("0Hospital(Clone)/1/Player/Face").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(Named("0Hospital/1").transform.position.x, Named("MainPlayer").transform.position.x);
        Run("<<wait 1>>");
        Assert.Equal("PanelInfo.longSprite", SpriteOf("0Hospital(Clone)/1/BigBg/LongSprite"));
        Assert.Equal(GameManager.bottomPanelSetY, Named("0Hospital(Clone)/1/BigBg").transform.position.y, 2);
        Run("<<nextPanel GameManager>>");
        Assert.Equal((1, 0), (Game.panelSetNum, Game.panelNum));
    }

    [Fact]
    public void EnteringAnAutoStartTriggerStartsThePanelsDialogueOnce()
    {
        StartLife();
        // Entering the trigger twice still starts only one dialogue per runner, named by scene,
        // set and panel.
        Run("enter MainPlayer 0Intro/0/AutoStartDialogue", "enter MainPlayer 0Intro/0/AutoStartDialogue");
        Assert.Equal(1, Count("dialogue DialogueRunnerTop: IntroScene_0_0"));
        Assert.Equal(1, Count("dialogue DialogueRunnerBottom: IntroScene_0_0"));
        Assert.True(Game.isDialogueOn);
    }

    [Fact]
    public void DiceRollShowsTheOddsRollsStoresTheRoutesAndMovesOn()
    {
        StartLife("skipSetupScene");
        // Opening the roll shows the names and each row's odds, with the bottom bar holding the
        // Poor hospital odds from Settings.
        Run("<<rollDice ChanceManager>>");
        Assert.Equal("Alex", Named("TopName").GetComponent<TextMeshProUGUI>().text);
        Assert.Equal(Settings.Instance.poorSick, Named("BottomredBar").GetComponent<Slider>().value);
        Run("click RollDice", "<<wait 3>>");
        int roll = Game.randomChance;
        Assert.Equal(roll.ToString(), Named("DiceRollOutcome").GetComponent<TextMeshProUGUI>().text);
        // The stored routes follow the hospital edges pinned in DiceRuleTests: 5 for Rich on top
        // and 33 for Poor below. The bottom panel's background follows the bottom route. Ending
        // the roll closes the menu and leaves the game on panel 1.
        Assert.Equal(roll < 5 ? "firstSick" : "regular", Var(true, "$isFirstSickBranch"));
        Assert.Equal(roll < 33 ? "firstSick" : "regular", Var(false, "$isFirstSickBranch"));
        Assert.Equal(roll < 33 ? "Bg_HospitalCheck.bg_sick.poorBg" : "Bg_HospitalCheck.bg_regular.poorBg", SpriteOf("0Hospital(Clone)/1/Bg"));
        Run("click EndRoll");
        Assert.False(Shown("DiceRoll"));
        Assert.Equal(1, Game.panelNum);
    }

    [Fact]
    public void SecretBranchRollsWithoutTheMenu()
    {
        StartLife("skipHospitalScene");
        // This branch rolls without the menu, and after a second the game is on set 1, panel 1.
        // Calling envCheck again reads the same stored randomChance, so it must match the route
        // stored for the Rich top row.
        Run("<<nextPanel GameManager>>", "<<nextPanel GameManager>>", "<<rollDice ChanceManager>>");
        Assert.False(Shown("DiceRoll"));
        Run("<<wait 1>>");
        Assert.Equal((1, 1), (Game.panelSetNum, Game.panelNum));
        Assert.Equal(ChanceManager.Instance.envCheck.DiceCheck(ClassHier.Rich), Var(true, "$chooseEnv"));
    }

    [Fact]
    public void CharacterFlagChangesTheNamedCharacterAndShowsItsNotice()
    {
        StartLife("skipSetupScene");
        Run("<<charFlagTrigger FlagManager inDebt notMC>>");
        // A debt flag on the other character raises only that character's debt. It shows the first
        // debt pip and the notice on the bottom row, and ends with the bad ping.
        Assert.Equal((1, 0), (OtherChar.debt, MainChar.debt));
        Assert.True(Shown("0Hospital(Clone)/0/Player/Debt0"));
        Assert.False(Shown("0Hospital/0/Player/Debt0"));
        Assert.Equal("StatNotice.inDebt", SpriteOf("0Hospital(Clone)/0/StatNotice"));
        Assert.Equal("sound: badPing", Engine.Reports.Last());
    }

    [Fact]
    public void SoundCommandsPlayAndTheVolumeButtonsSaveTheLevel()
    {
        StartLife();
        Run("<<playSound SoundManager footsteps>>", "<<playBGM SoundManager homeBGM>>");
        Assert.Equal(new[] { "sound: footsteps", "music: homeBGM" }, Engine.Reports.TakeLast(2));
        AudioSource music = Named("Music").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Run("<<stopSound SoundManager>>");
        Assert.False(music.isPlaying);
        // Two clicks take the level from 1 down to 0.8 in steps of 0.1. The slider and the save
        // file carry the same value.
        Run("click SoundDown", "click SoundDown");
        Assert.Equal(0.8f, music.volume, 3);
        Assert.Equal(0.8f, Named("SoundSlider").GetComponent<Slider>().value, 3);
        Assert.Equal(0.8f, JsonUtility.FromJson<PlayerData_Storage>(File.ReadAllText(SaveFile)).soundLevel, 3);
    }

    [Fact]
    public void BalloonCommandsMoveAndResizeTheBalloons()
    {
        Boot();
        // moveBalloon takes a row, then a sign and an amount for x, a sign and an amount for y,
        // and a width. Offsets are scaled by 1.08 around (960, 540): neg 200 gives 960 − 216, and
        // pos 100 gives 540 + 108. widthBalloon only resizes, and resetBalloon puts the position
        // back at zero.
        Run("<<moveBalloon DialogueManager top neg 200 pos 100 300>>", "<<widthBalloon DialogueManager bot 420>>");
        Assert.Equal(new Vector3(960 - 2 * 108, 540 + 108, 0), Named("TopDialogue").transform.position);
        Assert.Equal(300, Named("TopBalloon").GetComponent<RectTransform>().sizeDelta.x);
        Assert.Equal(420, Named("BottomBalloon").GetComponent<RectTransform>().sizeDelta.x);
        Run("<<resetBalloon DialogueManager top>>");
        Assert.Equal(Vector3.zero, Named("TopDialogue").transform.position);
    }

    [Fact]
    public void FinalSceneShowsBothDisastersAndTheFloorBreakEndsInTheRestartPrompt()
    {
        // skipWorkScene lands on the final scene. In this setup both rows show the flood
        // background, and the bottom body matches the Poor female character.
        StartLife("skipWorkScene");
        Assert.Equal("FinalSceneSetup.flood_bg.richBg", SpriteOf("TopPanel/Bg"));
        Assert.Equal("FinalSceneSetup.flood_bg.poorBg", SpriteOf("BottomPanel/Bg"));
        Assert.Equal("FinalSceneSetup.poor_flood_mc.femalePlayerBody", SpriteOf("BottomPanel/MCBody"));
        Assert.Equal("ChangeGlassFloor.crackedFloor", Named("GlassFloor").GetComponent<Image>().sprite.name);
        Assert.Contains("dialogue DialogueRunnerTop: EndScreen", Engine.Reports);
        Run("<<floorBreak FinalSceneSetup bottom>>");
        Assert.True(Named("BottomFloor").GetComponent<Animator>().GetBool("FloorBreaks"));
        Assert.Contains("sound: glassBreak", Engine.Reports);
        // After five seconds the top panel sits 4.7 above the bottom row's height, and the bottom
        // panel has fallen below −10. The restart prompt needs six more seconds, by which time the
        // fader is fully opaque.
        Run("<<wait 5>>");
        Assert.Equal(GameManager.bottomPanelSetY, Named("TopPanel").transform.position.y - 4.7f, 2);
        Assert.True(Named("BottomPanel").transform.position.y < -10);
        Assert.False(Shown("RestartPrompt"));
        Run("<<wait 6>>");
        Assert.True(Shown("RestartPrompt"));
        Assert.Equal(1f, SceneControllerManager.Instance.faderCanvasGroup.alpha, 3);
    }

    [Fact]
    public void RestartSavesCompletionResetsAndReturnsToCharacterCreation()
    {
        StartLife("skipWorkScene");
        // The eleven-second wait covers the five and six seconds of the floor break before Restart
        // is clicked. Restart saves completion, resets the raised health to 0, and returns to
        // character creation with the quick chooser showing. resetGame also clears the burglary
        // flag and hides the exit button.
        Run("<<charFlagTrigger FlagManager healthHit theMC>>", "<<floorBreak FinalSceneSetup top>>", "<<wait 11>>", "click RestartButton", "<<wait 3>>");
        Assert.True(JsonUtility.FromJson<PlayerData_Storage>(File.ReadAllText(SaveFile)).hasCompletedOnce);
        Assert.Equal(0, Game.topInfo.health);
        Assert.Equal(SceneName.CharCreate, Game.currentScene);
        Assert.True(Shown("CharCreate"));
        Assert.False(Shown("RestartPrompt"));
        Assert.True(Shown("QuickChooser"));
        Game.isBurglared = true;
        Run("<<resetGame GameManager>>");
        Assert.False(Game.isBurglared);
        Assert.False(Shown("ExitButton"));
    }

    [Fact]
    public void EscapeQuits()
    {
        Boot();
        // Escape alone, right after boot, asks the engine to quit.
        Run("key Escape");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void ExitButtonQuits()
    {
        StartLife();
        Run("click ExitButton");
        Assert.Equal("quit", Engine.Reports.Last());
    }

    [Fact]
    public void CreditButtonsOpenTheirAddresses()
    {
        Boot();
        // Each credit button reports one link, in click order.
        Run("click CreativeCommons4", "click OpenEvvadexWebsite");
        Assert.Equal(new[] { "url: https://creativecommons.org/licenses/by/4.0/", "url: https://www.composer-site.example/" }, Engine.Reports.Where(r => r.StartsWith("url")));
    }

    [Fact]
    public void SaveFileIsWrittenOnChangeAndADamagedOneIsIgnored()
    {
        // A damaged save is ignored with no logged error, leaving the name empty. The first volume
        // change rewrites the file: one click from 1 gives 0.9.
        File.WriteAllText(SaveFile, "{not json");
        Boot();
        Assert.Equal("", Named("NameInput").GetComponent<TMP_InputField>().text);
        Assert.Empty(Engine.Errors);
        Run("type NameInput Alex", "click NameOK", "<<wait 3>>", "<<changeScene GameManager charCreate>>", "<<wait 3>>", "click SoundDown");
        Assert.Equal(0.9f, JsonUtility.FromJson<PlayerData_Storage>(File.ReadAllText(SaveFile)).soundLevel, 3);
    }

    [Fact]
    public void HeldKeysWalkThePlayerUntilThePanelIsDone()
    {
        Boot();
        Run("click NameOK", "<<wait 3>>", "<<changeScene GameManager charCreate>>", "<<wait 3>>");
        GameObject player = Named("0/Player");
        // The player starts at x −14 and moves 5 units a second, so 0.4 seconds held gives −12.
        // The walking flag drops on the first frame after release. After the Door trigger, holding
        // A no longer moves the player.
        Engine.KeyDown(KeyCode.D);
        Engine.RunFor(0.4f);
        Assert.Equal(-12f, player.transform.position.x, 2);
        Assert.True(player.GetComponent<Animator>().GetBool("WalkingRight"));
        Engine.KeyUp(KeyCode.D);
        Engine.Frame();
        Assert.False(player.GetComponent<Animator>().GetBool("WalkingRight"));
        Run("enter 0/Player Door", "key A 0.4");
        Assert.Equal(-12f, player.transform.position.x, 2);
    }

    [Fact]
    public void WalkingWaitsForTheNameScreenAndStopsDuringDialogue()
    {
        Boot();
        // Walking is blocked before the name is confirmed and while a dialogue runs. Once the
        // dialogue stops, 0.4 seconds moves the player from −14 to −12. Starting a dialogue
        // mid-walk halts the player at once: 0.2 seconds reaches −11, and the next 0.4 seconds
        // adds nothing.
        Run("<<changeScene GameManager charCreate>>", "<<wait 3>>", "key D 0.4");
        Assert.Equal(-14f, Named("0/Player").transform.position.x, 2);
        Run("click NameOK", "<<wait 3>>");
        Named("DialogueRunnerTop").GetComponent<Yarn.Unity.DialogueRunner>().StartDialogue("Talk");
        Run("key D 0.4");
        Assert.Equal(-14f, Named("0/Player").transform.position.x, 2);
        Run("<<stop>>", "key D 0.4");
        Assert.Equal(-12f, Named("0/Player").transform.position.x, 2);
        Engine.KeyDown(KeyCode.D);
        Engine.RunFor(0.2f);
        Named("DialogueRunnerTop").GetComponent<Yarn.Unity.DialogueRunner>().StartDialogue("Talk");
        Engine.RunFor(0.4f);
        Assert.Equal(-11f, Named("0/Player").transform.position.x, 2);
    }

    [Fact]
    public void EmotesMoveOnlyWhileOn()
    {
        StartLife("skipHospitalScene");
        Transform emote = Named("0Home/1/Bg/Emote").transform;
        float y = emote.position.y;
        // The emote moves by itself while on, and after TurnOnOffEmotes(false) it stays still.
        Run("<<wait 0.5>>");
        Assert.NotEqual(y, emote.position.y);
        emote.parent.GetComponent<ChangeBg>().TurnOnOffEmotes(false);
        y = emote.position.y;
        Run("<<wait 0.5>>");
        Assert.Equal(y, emote.position.y);
    }

    [Fact]
    public void SnowFallsOnlyOnceTheWeatherIsOn()
    {
        StartLife("skipSetupScene");
        GameObject snow = Named("0Hospital/1/Snow");
        Vector3 start = snow.transform.position;
        // Snow stays put until TurnOnWeather is called. The newly built object checks that
        // WeatherEffects puts its snow sprite on the renderer given as sprRend. The
        // null-conditional makes a missing sprite fail the assert instead of throwing.
        Run("<<wait 0.5>>");
        Assert.Equal(start, snow.transform.position);
        snow.GetComponent<WeatherEffects>().TurnOnWeather();
        Run("<<wait 0.5>>");
        Assert.NotEqual(start, snow.transform.position);
        Assert.Equal("WeatherEffects.snowFx", SpriteOf("0Hospital/1/Snow"));
        SpriteRenderer flakes = null;
        Engine.Build(() =>
        {
            GameObject weather = Build.Obj("Weather");
            weather.Add<ObjSimpleMovement>();
            flakes = Build.Sprite(weather, "Flakes");
            weather.Add<WeatherEffects>().Set("sprRend", flakes).Art();
        });
        Assert.Equal("WeatherEffects.snowFx", flakes.sprite?.name);
    }

    [Fact]
    public void DeathChanceFollowsHealthAndDebt()
    {
        StartLife("skipSetupScene");
        Game.topInfo.health = Game.bottomInfo.health = 3;
        Game.topInfo.debt = Game.bottomInfo.debt = 2;
        PlayerManager.Instance.CheckPlayerDeath();
        Assert.False(Game.topInfo.isDead || Game.bottomInfo.isDead);
        Run("<<changeScene GameManager startLife>>", "<<wait 3>>");
        Game.topInfo.health = Game.bottomInfo.health = 0;
        Game.topInfo.debt = Game.bottomInfo.debt = 0;
        int seed = 0;
        // Finds the first seed whose first Range(0, 100) draw is 0, then reseeds with it so that
        // lowest draw comes next. With health and debt at 0, even that roll kills no one.
        do UnityEngine.Random.InitState(++seed); while (UnityEngine.Random.Range(0, 100) != 0);
        UnityEngine.Random.InitState(seed);
        PlayerManager.Instance.CheckPlayerDeath();
        Assert.False(Game.topInfo.isDead || Game.bottomInfo.isDead);
        Game.topInfo.health = 2;
        Game.topInfo.debt = 2;
        Game.bottomInfo.health = 3;
        Game.bottomInfo.debt = 2;
        UnityEngine.Random.InitState(1);
        // Health 2 with debt 2 gives a 5 percent chance, and health 3 with debt 2 gives 100, so
        // the bottom row dies whatever the seed. If the main character dies, the game returns to
        // character creation; if the other one dies, it restarts at the intro.
        PlayerManager.Instance.CheckPlayerDeath();
        Assert.Equal(5f, Game.topInfo.deathChance);
        Assert.Equal(100f, Game.bottomInfo.deathChance);
        Assert.True(Game.bottomInfo.isDead);
        Assert.Equal(Game.bottomInfo.isMainChar ? SceneName.CharCreate : SceneName.IntroScene, Game.currentScene);
    }

    [Fact]
    public void SmallHelpersDoTheirPart()
    {
        StartLife("skipWorkScene");
        // Starting and stopping a dialogue toggles Game.isDialogueOn. The top shirt copies the
        // body colour within 0.1 seconds, breaking the top floor plays the crack sound, and the M
        // key logs a testing line.
        Named("DialogueRunnerTop").GetComponent<Yarn.Unity.DialogueRunner>().StartDialogue("Talk");
        Assert.True(Game.isDialogueOn);
        Run("<<stop>>");
        Assert.False(Game.isDialogueOn);
        Named("TopPanel/MCBody").GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.2f, 0.3f);
        Run("<<wait 0.1>>");
        Assert.Equal(new Color(0.1f, 0.2f, 0.3f), Named("TopShirt").GetComponent<SpriteRenderer>().color);
        Run("<<floorBreak FinalSceneSetup top>>");
        Assert.Contains("sound: glassCrack", Engine.Reports);
        Run("key M");
        Assert.Contains("log: testing", Engine.Reports);
    }
}
