/*
 * Start clears the Engine first, then gives it one builder delegate per scene: Menu at index 0,
 * levels 1 to 3 through Level with their own colour count and tags, and Market at 4. The Engine
 * calls a builder on every load of its scene, after dropping the objects not kept. Each builder
 * therefore makes fresh objects through Obj, Add and With and sets each script field by hand.
 * Every builder starts with Common, so the shared manager, power-ups and buttons exist before the
 * scene's own scripts are added.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the part of Unity's saved scenes: builds each scene's objects with every field a script reads wired,
/// registers the scenes in build order, loads scene 0 and runs its first frame.
/// </summary>
public static class Game
{
    public static void Start()
    {
        // Reset also empties the scene list; without it a second Start would append five more
        // scenes after the old ones and their indexes would no longer start at 0.
        Engine.Reset();
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("1", () => Level(1, new[] { "blueBall", "YellowBall" }, new[] { "YellowAll", "DarkBlueAll" }));
        Engine.AddScene("2", () => Level(2, new[] { "kirmiziTop", "YellowBall" }, new[] { "YellowAll", "redAll" }));
        Engine.AddScene("3", () => Level(4, new[] { "kirmiziTop", "greyBall" }, new[] { "redAll", "greyAll" }));
        Engine.AddScene("Market", Market);
        // LoadScene builds Menu and runs Awake on its new objects; Frame then gives them Start and
        // one Update.
        Engine.LoadScene(0);
        Engine.Frame();
    }

    /// <summary>
    /// The parent is set through Transform.parent, which appends the child to the parent's list, so
    /// creation order fixes the child indexes.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, string tag = null, float x = 0, float y = 0)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        if (parent != null) o.transform.parent = parent.transform;
        return o;
    }

    static T Add<T>(string name, GameObject parent = null, string tag = null) where T : Component, new() =>
        Obj(name, parent, tag).AddComponent<T>();

    /// <summary>
    /// Puts a second component on the same object as beside, so both share one name, tag and
    /// position.
    /// </summary>
    static T With<T>(Component beside) where T : Component, new() => beside.gameObject.AddComponent<T>();

    /// <summary>
    /// A clip carries only a name, which the AudioSource stub prints when it is played.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>The objects that keep themselves across loads, made once, as the first scene would.</summary>
    static void Kept()
    {
        // Timer comes first because Menu looks for it to tell whether these objects already exist.
        Add<Timer>("Timer");
        var analytics = Add<analitycs>("analitycs");
        analytics.analiytics = With<GoogleAnalyticsV4>(analytics);
        Add<reklamdeneme>("reklamdeneme");
        Add<reklamodulzamanli>("reklamodulzamanli");
    }

    /// <summary>What every scene holds: GameManager, PowerUps and Buttons with the panels its Start hides.</summary>
    static void Common()
    {
        var manager = Add<GameManager>("GameManager");
        manager.sesler = With<AudioSource>(manager);
        manager.click = Clip("click");
        manager.cashSound = Clip("cash");
        manager.explode = Clip("explode");
        manager.hiz = Clip("hiz");
        // Gives null when no active object holds the analytics component, such as when the Kept
        // objects are not loaded.
        manager.googleAnalityics = Object.FindObjectOfType<GoogleAnalyticsV4>();
        Add<PowerUps>("PowerUps");
        var buttons = Add<Buttons>("Buttons");
        buttons.buttonSes = With<AudioSource>(buttons);
        buttons.tickingTime = Clip("tickingTime");
        // Prefab objects stay out of the loaded list, so Find and tag searches skip them and they
        // are never woken.
        buttons.explode = Engine.Prefab("explosion");
        buttons.buts = Obj("powerUpPanel");
        // Both power-up buttons are children of powerUpPanel, so hiding that panel hides them
        // through activeInHierarchy.
        buttons.destroyButton = Add<Button>("bombButton", buttons.buts);
        buttons.bombImage = With<Image>(buttons.destroyButton);
        buttons.meteorButton = Add<Button>("meteorButton", buttons.buts);
        buttons.meteorImage = With<Image>(buttons.meteorButton);
        buttons.tokenOfferPanel = Obj("tokenOfferPanel");
        Obj("continuePanel");
        buttons.closedLevelText = Add<Text>("closedLevelText");
        buttons.closedLevelText.enabled = false;
        With<animasyonButon>(Add<Animator>("powerUpsButton"));
    }

    static void Menu()
    {
        // When the menu is loaded again while the earlier Kept objects are still loaded, the Timer
        // is found and no second set is made.
        if (Object.FindObjectOfType<Timer>() == null) Kept();
        Common();
        Add<AwakeScript>("AwakeScript");
        var menu = Add<MainMenuButtons>("MainMenuButtons");
        menu.alertImage = Obj("alertImage");
        menu.taskPanel = Obj("taskPanel");
        menu.firstStart = Add<Button>("firstStartGift", menu.taskPanel);
        // A tier's reward button is off until Tasks opens it.
        Button Tier(string name)
        {
            var tier = Add<Button>(name, menu.taskPanel);
            tier.interactable = false;
            return tier;
        }
        menu.on_break = Tier("10pieces");
        menu.elli_break = Tier("50pieces");
        menu.yuz_break = Tier("100pieces");
        menu.ikielli_break = Tier("250pieces");
        menu.besyuz_break = Tier("500pieces");
        menu.infoPanel = Obj("infoPanel");
        // TimerTexts reads the children by index: 1 minutes, 2 hours, 3 seconds.
        var reward = Add<TimerTexts>("Reward").gameObject;
        // Made before the three texts so that it is child 0, which puts minutes at index 1, hours
        // at 2 and seconds at 3, as TimerTexts expects.
        menu.rewardButton = Add<Button>("rewardButton", reward);
        Add<Text>("minutes", reward);
        Add<Text>("hours", reward);
        Add<Text>("seconds", reward);
    }

    /// <summary>A level: the tagged balls Balls places, the rotator with the colour parts the bomb clears.</summary>
    static void Level(int renkSayisi, string[] ballTags, string[] partTags)
    {
        Common();
        // Set during the build, before LoadScene runs Awake; GameManager.Awake leaves timeLeft
        // alone, so the level starts with 60 seconds.
        Object.FindObjectOfType<GameManager>().timeLeft = 60;
        var balls = Add<Balls>("Balls");
        balls.TheTops = new List<GameObject>();
        balls.renkSayisi = renkSayisi;
        // Three parts per colour tag, matching the loop below: two tags give 6 pieces.
        balls.pieces = 3 * partTags.Length;
        balls.pieceCountText = Add<Text>("pieceCountText");
        balls.spawnPoint0 = Obj("spawnPoint0", x: 0, y: -3).transform;
        balls.spawnPoint1 = Obj("spawnPoint1", x: 0, y: -4).transform;
        balls.spawnPoint2 = Obj("spawnPoint2", x: 0, y: -2).transform;
        balls.spawnPoint3 = Obj("spawnPoint3", x: -1, y: -2).transform;
        balls.spawnPoint4 = Obj("spawnPoint4", x: 1, y: -2).transform;
        // One tagged ball per colour in a row at y -5 starting at x 3: with two tags they sit at
        // (3, -5) and (4, -5).
        for (int i = 0; i < ballTags.Length; i++) Obj(ballTags[i], tag: ballTags[i], x: 3 + i, y: -5);
        var rotator = Add<Rotator>("Rotator");
        // Scene 1 turns at 30 * 2 = 60, scene 2 at 30 * 3 = 90, and scene 3, with renkSayisi 4, at
        // 150.
        rotator.speed = 30 * (renkSayisi + 1);
        With<Animator>(rotator);
        foreach (var part in partTags)
            for (int i = 0; i < 3; i++) Obj(part, rotator.gameObject, part);
        var fire = Add<FireBall>("superBall", tag: "superBall");
        fire.rb = With<Rigidbody2D>(fire);
        fire.speed = 10;
        Add<engelecarp>("stick", tag: "stick");
        With<animasyoncamera>(Add<Animator>("Main Camera"));
        var diamond = Add<diamondScript>("diamond");
        // The target object sits at (4, 4) and carries the elmas tag; hedef on the next line is
        // its transform.
        diamond.bos = Obj("bos", tag: "elmas", x: 4, y: 4);
        diamond.hedef = diamond.bos.transform;
        diamond.efekt = Engine.Prefab("diamondEffect");
        var spawner = Add<BallSpawner>("BallSpawner");
        spawner.spawnPos = new[] { Obj("ballSpawn0", x: -2).transform, Obj("ballSpawn1", x: -3).transform, Obj("ballSpawn2", x: -4).transform };
        spawner.Balls = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // The three prefabs cycle through the tags by i % length: with two tags they take tag
            // 0, tag 1, then tag 0 again. Prefab sets no tag, so the next line gives each one its
            // tag.
            spawner.Balls[i] = Engine.Prefab(ballTags[i % ballTags.Length]);
            spawner.Balls[i].tag = ballTags[i % ballTags.Length];
            spawner.Balls[i].transform.position = spawner.spawnPos[0].position;
        }
        spawner.rb = With<Rigidbody2D>(spawner);
        Add<PushingSpawn>("PushingSpawn");
        Add<test>("clickZone");
    }

    static void Market()
    {
        Common();
        var panel = Add<animationPanel>("noDiamondPanel");
        panel.anim = With<Animator>(panel);
        var market = Add<MerketButtons>("MerketButtons");
        market.dia = Obj("diamondsTab");
        market.pow = Obj("powerUpsTab");
        market.rew = Obj("rewardsTab");
        // The four count texts are children of powerUpsTab, so they are active only while that tab
        // is.
        market.bombText = Add<Text>("bombCount", market.pow);
        market.meteorText = Add<Text>("meteorCount", market.pow);
        market.timeText = Add<Text>("timeCount", market.pow);
        market.tokenText = Add<Text>("tokenCount", market.pow);
        market.sesler = With<AudioSource>(market);
        market.click = Clip("click");
        market.cash = Clip("cash");
        Add<PurchaseManager>("PurchaseManager");
    }
}
