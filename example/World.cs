using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Yarn.Unity;
using static Build;

/// <summary>
/// What the game's scenes would hold, made in code: the first scene's managers and UI, and every
/// scene registered by its SceneName with only the objects and values that the scripts look up.
/// </summary>
public static class World
{
    /// <summary>One comic panel: the check it rolls, and the branch its pictures show.</summary>
    public sealed class PanelSpec
    {
        public EventCheck roll, shows;
        public DisasterCheck rollDisaster, showsDisaster;
        public bool secret, bigBg, weather, emotes, parents, otherChar, family2;
        public NonParallelCheck whichChar;
    }

    /// <summary>The panel sets of each comic scene, top row only: PlayerSceneCont copies them to the bottom.</summary>
    public static readonly Dictionary<SceneName, (string name, PanelSpec[] panels)[]> Comics = new Dictionary<SceneName, (string, PanelSpec[])[]>
    {
        [SceneName.IntroScene] = new[] { ("0Intro", new[] { new PanelSpec(), new PanelSpec { otherChar = true, whichChar = NonParallelCheck.OtherChar } }) },
        [SceneName.Hospital1] = new[] { ("0Hospital", new[] { new PanelSpec { roll = EventCheck.HospitalCheck }, new PanelSpec { shows = EventCheck.HospitalCheck, bigBg = true, weather = true } }) },
        [SceneName.Baby1] = new[]
        {
            ("0Home", new[] { new PanelSpec { roll = EventCheck.HouseCheck }, new PanelSpec { shows = EventCheck.HouseCheck, parents = true, emotes = true } }),
            ("1Street", new[]
            {
                new PanelSpec { roll = EventCheck.EnvCheck, secret = true }, new PanelSpec { shows = EventCheck.EnvCheck },
                new PanelSpec { rollDisaster = DisasterCheck.ParentSick }, new PanelSpec { showsDisaster = DisasterCheck.ParentSick, family2 = true },
            }),
            ("2School", new[] { new PanelSpec { roll = EventCheck.GradCheck }, new PanelSpec { shows = EventCheck.GradCheck } }),
        },
        [SceneName.Work1] = new[]
        {
            ("0Job", new[] { new PanelSpec { roll = EventCheck.JobCheck }, new PanelSpec { shows = EventCheck.JobCheck } }),
            ("1Life", new[]
            {
                new PanelSpec { rollDisaster = DisasterCheck.Burglary }, new PanelSpec { showsDisaster = DisasterCheck.Burglary },
                new PanelSpec { roll = EventCheck.Job2Check }, new PanelSpec { shows = EventCheck.Job2Check },
            }),
            ("2Omen", new[] { new PanelSpec { roll = EventCheck.NatDiCheck }, new PanelSpec { shows = EventCheck.NatDiCheck } }),
        },
    };

    /// <summary>Registers the scenes and builds the first scene; switches name TestManager fields to turn on.</summary>
    public static void Boot(params string[] switches)
    {
        SceneManager.Register(SceneName.StartingScene.ToString(), () => { });
        SceneManager.Register(SceneName.CharCreate.ToString(), CharCreate);
        foreach (SceneName scene in Comics.Keys) SceneManager.Register(scene.ToString(), () => Comic(scene));
        SceneManager.Register(SceneName.Final.ToString(), Final);
        Engine.Build(() => Managers(switches));
    }

    private static void Managers(string[] switches)
    {
        GameObject camera = Obj("Main Camera");
        camera.Add<Camera>().tag = "MainCamera";
        camera.Add<Testing>();

        GameObject sceneControl = Obj("SceneControllerManager");
        sceneControl.Add<SceneControllerManager>().faderCanvasGroup = sceneControl.Add<CanvasGroup>();
        Obj("Settings").Add<Settings>();
        Obj("SaveManager").Add<SaveManager>();
        TestManager tests = Obj("TestManager").Add<TestManager>();
        foreach (string s in switches) tests.Set(s, true);
        Obj("FlagManager").Add<FlagManager>();
        Obj("LooksManager").Add<LooksManager>();
        Obj("PlayerManager").Add<PlayerManager>().Art();
        Obj("LinkManager").Add<LinkManager>();
        GameObject chance = Obj("ChanceManager");
        chance.Add<ChanceManager>();
        chance.Add<Dice_HospitalCheck>(); chance.Add<Dice_HouseCheck>(); chance.Add<Dice_EnvCheck>();
        chance.Add<Dice_GradCheck>(); chance.Add<Dice_JobCheck>(); chance.Add<Dice_Job2Check>();
        chance.Add<Dice_NatDiCheck>(); chance.Add<Dice_ParentSick>(); chance.Add<Dice_Burglary>();

        GameObject ui = Ui("UI", null, active: false);
        GameObject soundButtons = Ui("SoundButtons", ui);
        GameObject sound = Obj("SoundManager");
        SoundManager soundManager = sound.Add<SoundManager>().Art();
        soundManager.Set("musicAud", Obj("Music", sound).Add<AudioSource>()).Set("SFXAud", Obj("SFX", sound).Add<AudioSource>());
        Slider soundSlider = Ui("SoundSlider", soundButtons).Add<Slider>();
        soundManager.Set("soundSlider", soundSlider);
        Button("SoundUp", soundButtons, soundManager.AddSoundButton);
        Button("SoundDown", soundButtons, soundManager.DeleteSoundButton);

        GameObject charInit = Obj("CharInitManager");
        CharInitManager charInitManager = charInit.Add<CharInitManager>();
        UIManager uiManager = Obj("UIManager").Add<UIManager>().Art();
        GameObject gameObj = Obj("GameManager");
        GameManager game = gameObj.Add<GameManager>();

        // The name screen and the quick chooser that stands in for character creation when testing.
        uiManager.enterNameScreen = Ui("EnterNameScreen", ui);
        uiManager.charNameTxtArea = Ui("NameInput", uiManager.enterNameScreen).Add<TMP_InputField>();
        uiManager.enterNameOKButton = Button("NameOK", uiManager.enterNameScreen, uiManager.ScreenFadeForOpeningScreen);
        uiManager.playerDoodle = Ui("PlayerDoodle", uiManager.enterNameScreen);
        uiManager.openingTitle = Ui("OpeningTitle", uiManager.enterNameScreen);
        GameObject chooser = Ui("QuickChooser", ui);
        charInitManager.testCharChoose = chooser;
        uiManager.charNameTxt = Ui("QuickName", chooser).Add<TMP_InputField>();
        uiManager.charClassTxt = Text("ClassText", Button("ClassButton", chooser, () => uiManager.SwitchButton(0)));
        uiManager.charGenderTxt = Text("GenderText", Button("GenderButton", chooser, () => uiManager.SwitchButton(1)));
        uiManager.charSkinTxt = Text("SkinText", Button("SkinButton", chooser, () => uiManager.SwitchButton(2)));
        Button("QuickOK", chooser, charInitManager.CharacterInit);

        // The dice-roll menu: both characters, their odds bars, the roll and the end-roll buttons.
        GameObject dice = uiManager.uiDiceRoll = Ui("DiceRoll", ui);
        foreach (bool top in new[] { true, false })
        {
            string side = top ? "Top" : "Bottom";
            GameObject portrait = Ui(side + "Char", dice);
            Image face = Ui(side + "Face", portrait).Add<Image>(), hair = Ui(side + "Hair", portrait).Add<Image>(), body = Ui(side + "Body", portrait).Add<Image>();
            GameObject nameBg = Ui(side + "NameBg", portrait);
            nameBg.Add<Image>();
            TextMeshProUGUI nameText = Text(side + "Name", nameBg);
            if (top) { uiManager.topFace = face; uiManager.topHair = hair; uiManager.topBody = body; uiManager.topName = nameText; }
            else { uiManager.botFace = face; uiManager.botHair = hair; uiManager.botBody = body; uiManager.botName = nameText; }
            DiceBar bar = Ui(side + "DiceBar", dice).Add<DiceBar>();
            bar.isTop = top;
            foreach (string colour in new[] { "red", "orange", "yellow", "green", "blue" })
            {
                Slider slider = Ui(side + colour + "Bar", bar.gameObject).Add<Slider>();
                slider.maxValue = 100;
                GameObject legend = Text(side + colour + "Legend", bar.gameObject).gameObject;
                bar.Set(colour, slider).Set(colour + "Text", legend);
            }
            if (top) uiManager.topDiceBar = bar; else uiManager.botDiceBar = bar;
        }
        uiManager.diceRollOutcome = Text("DiceRollOutcome", dice);
        uiManager.diceRollSlider = Ui("DiceRollSlider", dice).Add<Slider>();
        uiManager.diceRollSlider.maxValue = 100;
        uiManager.rollDiceButton = Button("RollDice", dice, () => ChanceManager.Instance.RollActualDice());
        uiManager.endRollButton = Button("EndRoll", dice, uiManager.HideDiceRollResults);

        uiManager.restartGamePrompt = Ui("RestartPrompt", ui);
        Button("RestartButton", uiManager.restartGamePrompt, uiManager.ResetGameAfterGameEnds);
        GameObject exit = Button("ExitButton", ui, game.QuitGame);
        ui.Add<DisplayExitButton>().Set("exitButton", exit).Set("soundButton", soundButtons);
        GameObject credits = Ui("Credits", ui);
        LinkManager links = LinkManager.FindObjectOfType<LinkManager>();
        // Links open on pointer down, through PressHandler, as a browser build needs.
        foreach (var link in typeof(LinkManager).GetMethods().Where(m => m.DeclaringType == typeof(LinkManager)))
            Ui(link.Name, credits).Add<PressHandler>().OnPress.AddListener(() => link.Invoke(links, null));

        // Dialogue: two runners, each with its storage, one dialogue view, and the balloons.
        GameObject view = Obj("DialogueView", active: false);
        view.Add<DialogueActiveFlag>().gameManager = game;
        foreach (string runnerName in new[] { "DialogueRunnerTop", "DialogueRunnerBottom" })
        {
            GameObject runner = Obj(runnerName);
            runner.Add<DialogueRunner>().dialogueView = view;
            runner.Add<InMemoryVariableStorage>();
        }
        GameObject balloons = Ui("DialogueCanvas", null);
        GameObject topDia = Ui("TopDialogue", balloons), botDia = Ui("BottomDialogue", balloons);
        Ui("TopBalloon", topDia);
        Ui("BottomBalloon", botDia);
        Obj("DialogueManager").Add<DialogueManager>().Set("topDia", topDia.transform).Set("botDia", botDia.transform);

        game.Set("startingSceneName", SceneName.StartingScene).Set("uiObject", ui).Set("exitButton", exit);
        game.currentScene = SceneName.StartingScene;
        game.lightSkinOptions = Palette(0.98f, 0.85f, 0.75f);
        game.darkSkinOptions = Palette(0.55f, 0.38f, 0.26f);
        game.lightHairOptions = Palette(0.9f, 0.75f, 0.4f);
        game.darkHairOptions = Palette(0.2f, 0.15f, 0.1f);
        game.panelSetList = Comics.SelectMany(scene => scene.Value.Select(set => PanelSet(scene.Key, set.name, set.panels.Length))).ToArray();
    }

    private static Color[] Palette(float r, float g, float b) =>
        Enumerable.Range(0, 4).Select(i => new Color(r - i * 0.05f, g - i * 0.05f, b - i * 0.05f)).ToArray();

    private static SO_PanelSet PanelSet(SceneName scene, string setName, int panels)
    {
        SO_PanelSet set = ScriptableObject.CreateInstance<SO_PanelSet>();
        set.name = scene + "/" + setName;
        set.sceneName = scene;
        set.panelSetNum = setName[0] - '0';
        set.panelList = Enumerable.Range(0, panels).Select(i =>
        {
            SO_Panel panel = ScriptableObject.CreateInstance<SO_Panel>();
            panel.SceneName = scene;
            panel.panelSetNum = set.panelSetNum;
            panel.panelNum = i;
            panel.dialogueStart = scene + "_" + set.panelSetNum + "_" + i;
            return panel;
        }).ToArray();
        return set;
    }

    // ---- CharCreate: walk into the choices, panel by panel ----

    private static void CharCreate()
    {
        GameObject root = Obj("CharCreate");
        CharInitSetupManager setup = Obj("CharInitSetupManager").Add<CharInitSetupManager>();
        setup.charInitOKButton = Button("CharInitOK", Ui("CharInitCanvas", null), setup.OkToCharInit);

        GameObject[] panels = Enumerable.Range(0, 8).Select(i => Obj(i.ToString(), root, -14 + i * 4)).ToArray();
        for (int i = 0; i < 5; i++)
        {
            if (i != 4)
            {
                Sprite(panels[i], "GreyOut");
                Obj("PanelMargins", panels[i]);
                GameObject player = Obj("Player", panels[i]);
                player.Add<SpriteRenderer>();
                player.Add<Rigidbody2D>();
                player.Add<Collider2D>();
                Animator animator = player.Add<Animator>();
                player.Add<PlayerMoveCont>().Set("playerAnim", animator).isMovingTheBg = i == 3;
                player.Add<PlayerMoveAnim>().Set("playerAnim", animator);
            }
            if (i >= 2) Sprite(panels[i], "PanelBg").sprite = new Sprite("CharCreate.panel" + i);
        }
        Choice(panels[0], "Door");
        SpriteRenderer genderArt = panels[2].transform.RendererNamed("PanelBg"), skinArt = panels[3].transform.RendererNamed("PanelBg");
        foreach (string choice in new[] { "Elevator", "Stairs" })
            Choice(panels[1], choice).Art().Set("panel2Gender", genderArt).Set("panel3Skintone", skinArt);
        foreach (string choice in new[] { "Female", "Male", "NonBinary" }) Choice(panels[2], choice);
        foreach (string choice in new[] { "Light", "Dark" }) Choice(panels[3], choice).isMovingTheBg = true;
        Shirt(panels[2], "PlayerShirt", "ShirtColour", new Color(0.2f, 0.4f, 0.9f));
        Shirt(panels[3], "PlayerTeleporter", "TeleporterColour", new Color(0.9f, 0.3f, 0.2f));

        // Panel 4 runs the auto-sequence of panels 5 to 7, whose backgrounds follow the chosen class.
        CharInitPanel[] all = panels.Select(p => p.Add<CharInitPanel>()).ToArray();
        for (int i = 5; i < 8; i++)
        {
            Sprite(panels[i], "GreyOut");
            Sprite(panels[i], "PanelBg");
            panels[i].Add<AutoSeqChangeBg>().Art();
        }
        all[4].autoPanelList = all.Skip(5).ToArray();
        setup.panelList = all.Take(5).ToArray();
    }

    private static ColliderNewPanel Choice(GameObject panel, string name)
    {
        GameObject g = Obj(name, panel, 1.5f);
        g.Add<Collider2D>();
        return g.Add<ColliderNewPanel>();
    }

    private static void Shirt(GameObject panel, string part, string paint, Color colour)
    {
        GameObject shirt = Obj(part, panel.transform.RendererNamed("Player").gameObject);
        shirt.Add<SpriteRenderer>();
        shirt.Add<Collider2D>();
        GameObject brush = Obj(paint, panel, -1);
        brush.Add<Collider2D>();
        brush.Add<CharInitChangeColour>().Set("newColor", colour);
    }

    private static SpriteRenderer RendererNamed(this Transform t, string name) =>
        t.GetComponentsInChildren<SpriteRenderer>(true).First(s => s.name == name);

    // ---- the comic scenes: panel sets in a row, copied for the other life below ----

    private static void Comic(SceneName scene)
    {
        var sets = Comics[scene];
        GameObject[] built = sets.Select((set, s) => PanelSetObject(set.name, set.panels, s)).ToArray();
        foreach (bool top in new[] { true, false })
        {
            GameObject tag = Obj(top ? "TopNameTag" : "BottomNameTag", null, -10, top ? 3.5f : -1.2f);
            Text("NameText", tag);
            Ui("NameImage", tag).Add<Image>();
            tag.Add<PlayerNameDisplay>().Set("topRow", top).Art();
        }
        GameObject mainPlayer = Obj("MainPlayer");
        mainPlayer.Add<Collider2D>();
        PlayerSceneCont cont = mainPlayer.Add<PlayerSceneCont>();
        cont.isParallelComic = true;
        cont.panelSetCopy = built;
    }

    private static GameObject PanelSetObject(string name, PanelSpec[] specs, int index)
    {
        GameObject set = Obj(name, null, index * 40, GameManager.topPanelSetY);
        for (int i = 0; i < specs.Length; i++) Panel(set, i, specs[i]);
        return set;
    }

    private static Type Script(string prefix, object check) => Type.GetType(prefix + check + ", Assembly-CSharp");

    private static void Panel(GameObject set, int number, PanelSpec spec)
    {
        GameObject panel = Obj(number.ToString(), set, number * 6);
        PanelInfo info = panel.Add<PanelInfo>();
        info.nameOfIncident = spec.roll;
        info.nameOfDisaster = spec.rollDisaster;
        info.isSecretBranch = spec.secret;
        info.whichChar = spec.whichChar;
        Sprite(panel, "GreyOut");
        GameObject notice = Obj("StatNotice", panel, 2, 1);
        notice.Add<SpriteRenderer>();
        notice.Add<StatNotice>().Art();
        GameObject auto = Obj("AutoStartDialogue", panel, -2);
        auto.Add<AutoStartDialogue>();
        auto.Add<Collider2D>();

        // The Bg_/MC_/Fam_ script of the branch a panel shows sits beside ChangeBg, ChangePlayer and ChangePerson.
        object branch = spec.shows != EventCheck.none ? spec.shows : spec.showsDisaster != DisasterCheck.none ? spec.showsDisaster : null;
        string[] variants = { "bg_crime", "bg_pubUt", "bg_banks", "sprite_rich_crime", "sprite_rich_pubUt", "sprite_rich_banks", "sprite_poor_crime", "sprite_poor_pubUt", "sprite_poor_banks" };
        GameObject bg = Obj("Bg", panel);
        bg.Add<SpriteRenderer>();
        ChangeBg changeBg = bg.Add<ChangeBg>().Art();
        changeBg.branching = spec.shows;
        changeBg.disaster = spec.showsDisaster;
        if (branch != null) bg.AddComponent(Script("Bg_", branch)).Art(variants);

        GameObject player = Character("Player", panel, 0);
        ChangePlayer changePlayer = player.Add<ChangePlayer>().Art();
        changePlayer.branching = spec.shows;
        changePlayer.disaster = spec.showsDisaster;
        if (branch != null) player.AddComponent(Script("MC_", branch)).Art(variants);
        AddHealthDebtPanelSet pips = player.Add<AddHealthDebtPanelSet>();
        pips.health = Enumerable.Range(0, 3).Select(i => Obj("Health" + i, player, -0.5f + i * 0.5f, 1.2f)).ToArray();
        pips.debt = Enumerable.Range(0, 3).Select(i => Obj("Debt" + i, player, -0.5f + i * 0.5f, 1.6f)).ToArray();

        foreach (var (familyName, type) in spec.family2 ? new[] { ("Family", PersonType.Parent1), ("Family2", PersonType.Parent2) } : new[] { ("Family", PersonType.RegularFamily) })
        {
            GameObject family = Character(familyName, panel, familyName == "Family" ? 1.5f : 2.5f);
            ChangePerson person = family.Add<ChangePerson>().Art();
            person.type = type;
            person.branching = spec.shows;
            person.disaster = spec.showsDisaster;
            Type famScript = branch != null ? Script("Fam_", branch) : null;
            if (famScript != null) family.AddComponent(famScript).Art(variants);
            if (spec.emotes) Emote<CharEmote>(family);
        }

        if (spec.emotes) Emote<BgEmote>(bg);
        if (spec.weather)
        {
            GameObject snow = Obj("Snow", panel, 0, 2);
            snow.Add<SpriteRenderer>();
            snow.Add<ObjSimpleMovement>();
            snow.Add<WeatherEffects>().Art();
        }
        if (spec.bigBg)
        {
            info.longSprite = new Sprite("PanelInfo.longSprite");
            GameObject big = Obj("BigBg", panel, 0, 12.4f);
            Sprite(Obj("PanelMask", big), "BgGreyOut");
            Sprite(big, "LongSprite");
        }
        if (spec.parents)
            foreach (bool second in new[] { false, true })
            {
                ChangeParent parent = Character(second ? "Father" : "Mother", panel, second ? -1.5f : -2.5f, "FamFace", "FamHair", "FamBody").Add<ChangeParent>().Art();
                parent.isParent2 = second;
                parent.sceneReq = SceneName.Baby1;
            }
        if (spec.otherChar) Character("OtherChar", panel, 2.5f).Add<ChangeOtherChar>().Art();
    }

    /// <summary>An emote that bobs up and down; its script wakes before the motion, which then starts on.</summary>
    private static void Emote<T>(GameObject parent) where T : MonoBehaviour
    {
        GameObject emote = Obj("Emote", parent, 0.5f, 1);
        emote.Add<SpriteRenderer>();
        emote.Add<T>().Art();
        emote.Add<ObjSimpleMovement>().Set("isMovingUpDown", true).Set("yMoveSpeed", 0.5f).Set("yMoveDistance", 0.05f);
    }

    // ---- Final: both lives meet their disaster on a glass floor ----

    private static void Final()
    {
        GameObject root = Obj("FinalScene");
        FinalSceneSetup final = Obj("FinalSceneSetup", root).Add<FinalSceneSetup>().Art();
        SpriteRenderer topBody = null;
        foreach (bool top in new[] { true, false })
        {
            string side = top ? "top" : "bottom";
            GameObject panel = Obj(top ? "TopPanel" : "BottomPanel", root, 0, top ? GameManager.topPanelSetY : GameManager.bottomPanelSetY);
            final.Set("gamePanel" + (top ? "Top" : "Bottom"), panel).Set(side + "Bg", Sprite(panel, "Bg"));
            foreach (string part in new[] { "MCFace", "MCBody", "MCHair", "FamilyFace", "FamilyHair" })
                final.Set(side + part, Sprite(panel, part, part.StartsWith("MC") ? 0 : 1.5f));
            topBody = topBody ?? panel.transform.RendererNamed("MCBody");
            GameObject floor = Obj(top ? "TopFloor" : "BottomFloor", panel, 0, -1.5f, active: false);
            final.Set(top ? "topAnim" : "botAnim", floor.Add<Animator>());
            if (top) Obj("GlassCrack", floor).Add<PlayGlassCracking>();
            else Obj("GlassBreak", floor).Add<PlayGlassBreaking>();
        }
        GameObject shirt = Obj("TopShirt", root);
        shirt.Add<SetShirtColour>().Set("sprRend", shirt.Add<SpriteRenderer>()).Set("copySprRend", topBody);
        GameObject glass = Ui("GlassFloor", root);
        glass.Add<Image>();
        glass.Add<ChangeGlassFloor>().Art();
    }
}
