// Unity's part: the build list, and each scene's objects, names, tags and inspector fields, laid out
// in code as the editor would have saved them.
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The mixer asset that every scene shares.</summary>
    static readonly AudioMixer mixer = new AudioMixer();

    /// <summary>Scene 0 the menu, 1 to 18 the levels, 19 the endless level.</summary>
    public static void Register()
    {
        Engine.Version = typeof(Scenes).Assembly.GetName().Version.ToString(3);
        // There are twenty slots, one per build index from 0 to 19, and every one is filled below;
        // SceneManager.LoadScene by name searches these names.
        Engine.Scenes = new (string, Action)[20];
        Add(0, "Menu", Menu);
        // The eighteen levels share one layout and differ only in name and build index.
        for (int i = 1; i <= 18; i++) Add(i, "Level" + i, () => Level(false));
        Add(19, "InfiniteLevel", () => Level(true));
    }

    /// <summary>
    /// The wrapper prints after the layout returns, and Engine.LoadScene calls it while loading is
    /// set, so the line appears before any Awake runs.
    /// </summary>
    static void Add(int index, string name, Action layout) => Engine.Scenes[index] = (name, () =>
    {
        layout();
        Console.WriteLine($"Loaded scene {index}: {name}");
    });

    /// <summary>
    /// The public GameObject constructor adds the object to the scene being loaded. The parent is
    /// set afterwards, so the child's local offset stays zero and it sits at its parent's position.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        if (parent != null) made.transform.parent = parent.transform;
        return made;
    }

    /// <summary>
    /// Returns the component, not the object, so callers reach the object through gameObject.
    /// </summary>
    static T Make<T>(string name, GameObject parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

    /// <summary>
    /// The menu's audio panel and each level's pause panel get the same pair of sliders. Both are
    /// bound to the one static mixer, which outlives scene loads and so carries set values from
    /// scene to scene.
    /// </summary>
    static void Sliders(GameObject panel)
    {
        var effects = Make("EffectsSlider", panel);
        effects.AddComponent<Slider>();
        effects.AddComponent<SetSliderValue>().mixer = mixer;
        var music = Make("MusicSlider", panel);
        music.AddComponent<Slider>();
        music.AddComponent<SetValueMusic>().mixer = mixer;
    }

    static void Menu()
    {
        var settings = Make("Settings");
        settings.AddComponent<AudioSettings>().mixer = mixer;
        settings.AddComponent<ShowOnAwake>();

        var mainMenu = Make("MainMenu");
        Make("StartGameMenuButton", mainMenu);
        Make("ContinueMenuButton", mainMenu);
        Make<Text>("Version", mainMenu).gameObject.AddComponent<Version>();

        var levels = Make("SelectLevels");
        levels.AddComponent<LevelButton>();
        levels.AddComponent<LoadLevels>();
        for (int i = 1; i <= 18; i++)
        {
            // Each button is tagged LvlButton, starts not interactable and gets a child named
            // LockedLevelButton (n), with n running 1 to 18 to match the level scenes.
            var button = Make($"LevelButton ({i})", levels, "LvlButton");
            button.AddComponent<Button>().interactable = false;
            Make($"LockedLevelButton ({i})", button);
        }

        var audio = Make("AudioSettings");
        Make<Image>("EffectsSetting", audio);
        Make<Image>("MusicSetting", audio);
        Sliders(audio);

        var info = Make("Info");
        info.AddComponent<Links>();
        info.AddComponent<PlayAdButton>();

        var store = Make("Store");
        foreach (var colour in new[] { "Blue", "Red", "Green" })
        {
            // Each colour object gets a Pick child holding an Image and a Text. The Pick is
            // switched off, so GameObject.Find cannot see it, but Program.Get still reaches it as
            // Blue/Pick.
            var pick = Make("Pick", Make(colour, store));
            pick.AddComponent<Image>();
            Make<Text>("Text", pick).text = "Pick";
            pick.SetActive(false);
        }
        Make<Text>("CoinsText", store);

        Make("PlayerMenu").AddComponent<PlayerMenuBehaviour>();
        Make("Menu").AddComponent<MenuButton>();
    }

    static void Level(bool infinite)
    {
        var player = Make("Player");
        player.transform.localScale = new Vector3(5, 5, 5);
        player.AddComponent<Rigidbody>();
        var controller = player.AddComponent<PlayerController>();
        controller.IsInfiniteLevel = infinite;
        controller.eatSound = Make<AudioSource>("EatSound", player);
        controller.boomSound = Make<AudioSource>("BoomSound", player);
        controller.winSound = Make<AudioSource>("WinSound", player);
        controller.tapSound = Make<AudioSource>("TapSound", player);
        controller.cookieCrumPS = Make<ParticleSystem>("CookieCrums", player);
        controller.coins = Make<Text>("CoinsValue");
        var body = Make("Body", player);
        body.AddComponent<Animator>();
        body.AddComponent<Renderer>();
        body.AddComponent<SetSelectedSkin>();

        Make<Image>("InfiniteShieldValue", Make("InfiniteShield"));
        Make<Image>("HpBarValue");
        var deadMenu = Make("DeadMenu");
        Make<RestartLvl>("RestartButton", deadMenu);
        Make<PlayAdButton>("AdButton", deadMenu);
        Make("WinMenu");
        var pause = Make("Pause");
        var panel = Make("PausePanel", pause);
        pause.AddComponent<PauseButton>().optionsPanel = panel;
        Sliders(panel);

        // Each tag gets one object named after it and holding a Collider, so touch Cookie finds it
        // by name; Program.Touch then sends a collision for Walls and triggers for the rest.
        foreach (var tag in new[] { "Cookie", "PremCookie", "NearCookie", "Enemy", "WinTotem", "Walls", "OtherPlayerTriggers" })
            Make<Collider>(tag).gameObject.tag = tag;
        // The wall's limits are 2 above and 2 below, and it moves at 4 units a second; the tests
        // check its height against these numbers.
        var wall = Make<MovingWall>("MovingWall");
        wall.maxPosTop = 2;
        wall.maxPosBot = -2;
        wall.moveSpeed = 4;
        var rotatingWall = Make<RotatingWallRotator>("RotatingWallRotator");
        rotatingWall.rotateSpeed = 45;
        rotatingWall.rotateLeft = true;
        Make<Rotator>("Rotator");
        // It is laid out turned 30 degrees about z, so a zero reading later shows that something
        // turned it back.
        var upright = Make("rotateMeTo000");
        upright.transform.rotation = Quaternion.Euler(0, 0, 30);
        upright.AddComponent<rotateMeTo000>();

        // Only the endless level gets the manager and the score text, which starts at 0. It also
        // gets two more texts under DeadMenu.
        if (infinite)
        {
            Make<InfiniteLevelManager>("InfiniteLevelManager");
            var score = Make<Text>("InfiniteScoreText");
            score.text = "0";
            score.gameObject.AddComponent<InfiniteLevelScore>();
            Make<Text>("HighestScoreValue", deadMenu);
            Make<Text>("InfiniteScoreValue", deadMenu);
        }
    }
}
