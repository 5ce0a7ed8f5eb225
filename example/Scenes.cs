// The game's two scenes and their prefabs, built in code as the editor would have saved them: every
// field the scripts read is wired here. Missing art and sounds are blank placeholders with a name.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine.LoadScene while its loading flag is set, so the Add,
/// AddComponent and SetActive calls below send no Awake or OnEnable; the finished roots are
/// refreshed together afterwards, which lets fields be wired in any order within a builder.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene(0, MenuScene);
        Engine.RegisterScene(1, GameScene);
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged", float x = 0, float y = 0)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent?.transform;
        // Assigning the parent keeps the fresh object's world origin, so localPosition is set
        // after it and x and y become offsets from the parent, e.g. Tile0 ends up 14.25 left of
        // the Level root.
        g.transform.localPosition = new Vector3(x, y);
        // Passing active false switches a new, active object off; inside a scene builder this
        // sends nothing, since loading is set.
        g.SetActive(active);
        return g;
    }

    static T Add<T>(GameObject g, Action<T> set = null) where T : Component, new()
    {
        // The setter runs right after AddComponent, so when this runs inside a scene builder every
        // field it fills is in place before the component's first message.
        T c = g.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    /// <summary>
    /// Each label and picture gets a child object of its own, which Program.Show prints as
    /// parent/name unless the parent is Canvas.
    /// </summary>
    static Text Label(string name, GameObject parent, string text = "", bool active = true) => Add<Text>(Obj(name, parent, active), t => t.text = text);
    static Image Picture(string name, GameObject parent, bool active = true) => Add<Image>(Obj(name, parent, active));
    static Sprite Art(string name) => new Sprite { name = name };
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void MenuScene()
    {
        GameObject canvas = Obj("Canvas");
        GameObject main = Obj("MainPanel", canvas);
        Label("Title", main, "GYMNAST");
        GameObject license = Obj("LicensePanel", canvas, false);
        Label("LicenseText", license, "LICENCE AGREEMENT");
        GameObject loading = Obj("LoadingPanel", canvas);
        Label("LoadingText", loading, "LOADING...");

        GameObject menu = Obj("Menu");
        Add<Menu>(menu, m =>
        {
            m.buttonClick = Add<AudioSource>(menu);
            m.click = Clip("click");
            // Menu's panel slots 0, 1 and 7 hold the main, licence and loading panels; the slots
            // between them are left null.
            m.panels = new[] { main, license, null, null, null, null, null, loading };
        });

        // Music is a prefab root, so neither it nor its components get messages; only copies made
        // from MP's pref run.
        GameObject music = Engine.Prefab(Obj("Music", tag: "sound"));
        Add<AudioSource>(music, a => a.clip = Clip("music"));
        Add<Music>(music);
        Add<MP>(Obj("MP"), m => m.pref = new[] { music });
        Add<TCManager>(Obj("TCManager"));
        Add<APManager>(Obj("APManager"));
    }

    static void GameScene()
    {
        Add<Camera>(Obj("Main Camera", tag: "MainCamera")).transform.position = new Vector3(0, 0, -10);
        // Finish is wired below as GameControll.recordPositoion; its box is 1 wide and 40 tall,
        // centred at (-30, -30).
        GameObject finish = Obj("Finish", tag: "Finish", x: -30, y: -30);
        Add<BoxCollider2D>(finish, b => b.size = new Vector2(1, 40));

        GameObject canvas = Obj("Canvas");
        GameObject difficulty = Obj("DifficultyPanel", canvas);
        GameObject shop = Obj("ShopPanel", canvas, false);
        GameObject game = Obj("GamePanel", canvas, false);
        GameObject background = Obj("MenuBackground", canvas);
        GameObject lose = Obj("LosePanel", canvas, false);
        GameObject win = Obj("WinPanel", canvas, false);
        GameObject noMoney = Obj("NoMoneyPanel", canvas, false);
        GameObject pause = Obj("PausePanel", canvas, false);
        GameObject curtain = Obj("LoadingPanel", canvas);
        Text money = Label("Money", canvas, "0");

        Add<uiImage>(Picture("Logo", difficulty).gameObject, u => u.sprite = new[] { Art("logo_ru"), Art("logo_en") });
        GameObject[] levels = new GameObject[2];
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i] = Obj("Difficulty" + i, difficulty);
            GameObject level = levels[i];
            // Each difficulty level i gets nideRecord i*100, so 0 for Difficulty0 and 100 for
            // Difficulty1; its Lock picture, grey Image and Best label are built inside the setter
            // as children or components of that level.
            int index = i;
            Add<Slojnost>(level, s =>
            {
                s.i = index;
                s.nideRecord = index * 100;
                s.close = Picture("Lock", level).gameObject;
                s.close.GetComponent<Image>().sprite = Art("lock");
                s.colors = Add<Image>(level, img => img.color = new Color32(120, 120, 120, 255));
                s.bestScore = Label("Best", level);
            });
            // Outlines start disabled; Program.Show lists only enabled ones under Outlined.
            Add<Outline>(level).enabled = false;
        }

        Image[] tabs = new Image[3];
        GameObject[] tabPanels = new GameObject[3];
        string[] tabNames = { "Boosters", "Locations", "Skins" };
        for (int i = 0; i < tabs.Length; i++)
        {
            tabs[i] = Picture(tabNames[i] + "Tab", shop);
            // Only the Boosters page starts active; the Locations and Skins pages start hidden.
            tabPanels[i] = Obj(tabNames[i] + "Page", shop, i == 0);
        }
        Sprite green = Art("green");
        // The four boosters share one green sprite; each has three level pictures and a Price
        // label, and its index goes to nameInt.
        for (int i = 0; i < 4; i++)
        {
            GameObject button = Obj("Booster" + i, tabPanels[0]);
            int index = i;
            Add<Outline>(button).enabled = false;
            Add<BuyBuster>(button, b =>
            {
                b.nameInt = index;
                b.buyGreen = green;
                b.buyImage = new[] { Picture("Level1", button), Picture("Level2", button), Picture("Level3", button) };
                b.Cena = Label("Price", button);
            });
        }
        // ShopControll.backSprite and, through Level, Location.fonSprite receive this same array
        // of four sprites.
        Sprite[] backs = { Art("park"), Art("gym"), Art("beach"), Art("space") };
        GameObject[] locations = new GameObject[4], skins = new GameObject[4];
        // Location i costs i*500 and skin i costs i*300, so location 3 costs 1500 and skin 3 costs
        // 900; each has its own Price label and a disabled Outline.
        for (int i = 0; i < 4; i++)
        {
            int index = i;
            locations[i] = Obj("Location" + i, tabPanels[1]);
            Add<Outline>(locations[i]).enabled = false;
            Text locationPrice = Label("Price", locations[i]);
            Add<BuyLocation>(locations[i], b => { b.nameInt = index; b.cena = index * 500; b.Cena = locationPrice; });
            skins[i] = Obj("Skin" + i, tabPanels[2]);
            Add<Outline>(skins[i]).enabled = false;
            Text skinPrice = Label("Price", skins[i]);
            Add<BuyPlayer>(skins[i], b => { b.nameInt = index; b.cena = index * 300; b.Cena = skinPrice; });
        }
        GameObject element = Obj("Chalk", tabPanels[2]);
        // Setting name on a component renames its GameObject, so the Chalk object is called
        // element from here on.
        Add<bayElement>(element, e => { e.name = "element"; e.cena = 200; e.Cena = Label("Price", element); });
        Add<Scale>(Obj("PlayButton", shop), s => { s.ScaleValue = 0.2f; s.time = 0.5f; });

        Image[] back = { Picture("Back0", background), Picture("Back1", background) };

        Text distance = Label("Distance", game, "DISTANCE: 0");
        Image[] jumps = new Image[5];
        for (int i = 0; i < jumps.Length; i++) jumps[i] = Picture("Jump" + i, game, false);
        Image superTimer = Picture("SupermanTimer", game, false);
        GameObject tapPrompt = Obj("TutorialTap", game, false);
        Image tapImage = Add<Image>(tapPrompt);
        Label("TapText", tapPrompt, "TAP TO JUMP");
        ColorA pulse = Add<ColorA>(tapPrompt, c => { c.UI = true; c.speed = 5; c.thisGameObject = true; });
        // OnDisableKostyl's first call is given ColorA.Drop of the same prompt as its listener.
        Add<OnDisableKostyl>(tapPrompt).calls[0].call.AddListener(pulse.Drop);
        GameObject swipePrompt = Obj("TutorialSwipe", game, false);
        Label("SwipeText", swipePrompt, "SWIPE UP AND DOWN");
        Add<Strelka>(Picture("Arrow", swipePrompt).gameObject, s => { s.yy = 60; s.speed = 120; s.time = 0.5f; });

        Text runCoins = Label("RunCoins", lose), totalCoins = Label("TotalCoins", lose);
        Add<Rotate>(Picture("Shine", lose).gameObject, r => { r.speed = 90; r.time = 2; });
        Label("WinText", win, "YOU WIN!");
        Label("NoMoneyText", noMoney, "NOT ENOUGH COINS");
        Label("PauseText", pause, "PAUSE");

        GameObject textUp = Obj("TextUp", canvas, false);
        // TextUp shows an amount through its Money label and is ShopControll.textUp; RecordSign
        // has rec set and is GameControll.recUp.
        Add<texUP>(textUp, t => { t.Money = Label("Amount", textUp); t.speed = 1.5f; });
        GameObject recordSign = Obj("RecordSign", canvas, false);
        Label("RecordText", recordSign, "NEW RECORD!");
        Add<texUP>(recordSign, t => { t.rec = true; t.speed = 1.5f; });

        GameObject audio = Obj("AudioControll");
        Add<AudioControll>(audio, a =>
        {
            // AudioControll gets two sources on its own object; soundClip and loseWin are indexed
            // arrays, so their order is part of the wiring.
            a.source = new[] { Add<AudioSource>(audio), Add<AudioSource>(audio) };
            a.soundClip = new[] { Clip("buy"), Clip("alert"), Clip("catch"), Clip("swing"), Clip("jump"), Clip("score") };
            a.loseWin = new[] { Clip("ding"), Clip("fanfare"), Clip("record"), Clip("fall") };
        });

        GameObject menu = Obj("GMenu");
        Add<GMenu>(menu, m =>
        {
            // GMenu.panel order is game, lose, win, then the loading curtain; the pause panel is
            // kept in its own field.
            m.panel = new[] { game, lose, win, curtain };
            m.pausePanel = pause;
            m.buttonClick = Add<AudioSource>(menu);
            m.click = Clip("click");
        });

        Add<ShopControll>(Obj("ShopControll"), s =>
        {
            s.Money = money;
            // ShopControll.panels order is difficulty, shop, game, background, lose, win, no
            // money; records has one slot per difficulty level and busterInt one per booster.
            s.panels = new[] { difficulty, shop, game, background, lose, win, noMoney };
            s.buttonsImage = tabs;
            s.shopPanel = tabPanels;
            s.records = new int[levels.Length];
            s.slojnostObj = levels;
            s.busterInt = new int[4];
            s.buttonLevel = locations;
            s.Back = back;
            s.backSprite = backs;
            s.buttonPlayer = skins;
            s.textUp = textUp;
            s.animationSpeed = 0.05f;
            s.animValue = 5;
            s.finalMoneys = new[] { runCoins, totalCoins };
        });

        Add<GameControll>(Obj("GameControll"), g =>
        {
            // GameControll's record array also has one slot per difficulty level; bonusCount here
            // has four slots, while Location's has three.
            g.bonusCount = new int[4];
            g.Distance = distance;
            g.locationPref = Level(backs);
            g.jumpImage = jumps;
            g.rotSpeed = 720;
            g.record = new int[levels.Length];
            g.recUp = recordSign;
            g.recordPositoion = finish;
            g.superSpeed = 8;
            g.superUp = 20;
            g.superImage = superTimer;
            g.tutorialObject = new[] { tapPrompt, swipePrompt };
            g.losePanel = win;
        });
    }

    // The level prefab: Location with its background tiles, the spawn point, a first bar, the bar,
    // bonus and player prefabs.
    static GameObject Level(Sprite[] backs)
    {
        // The whole level is one prefab root; everything parented under it, the first bar
        // included, stays out of the scene until the level is copied.
        GameObject level = Engine.Prefab(Obj("Level"));
        SpriteRenderer[] tiles = new SpriteRenderer[3];
        // Tiles are spaced 14.25 apart: Tile0 at x -14.25, Tile1 at 0, Tile2 at 14.25.
        for (int i = 0; i < tiles.Length; i++) tiles[i] = Add<SpriteRenderer>(Obj("Tile" + i, level, x: (i - 1) * 14.25f));
        // Bar below has no bars below it; each of the four bar prefabs gets it as the only entry
        // of its below list.
        GameObject lower = Bar("normal", new GameObject[0]);
        lower.name = "Bar below";
        GameObject[] bars = { Bar("normal", new[] { lower }), Bar("fast", new[] { lower }), Bar("low", new[] { lower }), Bar("inviz", new[] { lower }) };
        // Unlike the other bars, the first one is a child of the level rather than its own prefab,
        // placed 2.2 above the level origin.
        GameObject first = Bar("normal", new[] { lower }, level);
        first.transform.localPosition = new Vector3(0, 2.2f);
        GameObject grip = Engine.Prefab(Obj("Grip"));
        GameObject sparkle = Engine.Prefab(Obj("Sparkle")), fireworks = Engine.Prefab(Obj("Fireworks"));
        GameObject[] skins = new GameObject[4];
        for (int i = 0; i < skins.Length; i++)
        {
            // One player prefab per skin, each tagged Player and kinematic, with a 1 by 3 box and
            // a Hands child at (0.4, 2.5) carrying a 0.6 circle.
            GameObject player = Engine.Prefab(Obj("Player" + i, tag: "Player"));
            Add<SpriteRenderer>(player, r => r.sprite = Art("gymnast" + i));
            Add<Rigidbody2D>(player, r => r.bodyType = RigidbodyType2D.Kinematic);
            Add<BoxCollider2D>(player, b => b.size = new Vector2(1, 3));
            Add<Animator>(Obj("Body", player));
            GameObject hands = Obj("Hands", player, x: 0.4f, y: 2.5f);
            Add<CircleCollider2D>(hands, c => c.radius = 0.6f);
            Add<Hands>(hands, h => h.speed = new[] { 180f, 300f, 120f });
            Add<Player>(player, p => { p.handPos = hands; p.obj = grip; p.effect = fireworks; p.effect2 = sparkle; });
            skins[i] = player;
        }
        GameObject[] bonus = new GameObject[3];
        string[] kinds = { "Jump", "Superman", "Money" };
        for (int i = 0; i < bonus.Length; i++)
        {
            // Each bonus prefab is tagged with its kind, which Program.Show prints under Ahead.
            bonus[i] = Engine.Prefab(Obj(kinds[i], tag: kinds[i]));
            Add<SpriteRenderer>(bonus[i]);
            Add<CircleCollider2D>(bonus[i]);
            Add<BonusUp>(bonus[i]);
        }
        Add<Location>(level, l =>
        {
            l.fon = tiles;
            l.fonSprite = backs;
            // The spawn point is a child 4 left of and 7 below the level origin.
            l.spawn = Obj("Spawn", level, x: -4, y: -7).transform;
            l.player = skins;
            l.drop = tiles[0].gameObject;
            l.old = tiles[1].gameObject;
            l.cur = tiles[2].gameObject;
            l.brusPref = bars;
            l.curBrus = first;
            l.bonus = bonus;
            l.bonusCount = new int[3];
        });
        return level;
    }

    // A bar: Brus, its trigger circle, the anchor child that the next bar is measured from, and
    // BrusControll with the circle it turns, from the frame after the bar appears, and the bars it may
    // add below.
    static GameObject Bar(string kind, GameObject[] below, GameObject parent = null)
    {
        // A bar is tagged with its kind, e.g. fast or inviz, and Brus.inviz is true only for
        // inviz.
        GameObject bar = Obj("Bar " + kind, parent, tag: kind);
        // A bar with a parent stays a plain child, so it runs only where its parent's hierarchy is
        // live.
        if (parent == null) Engine.Prefab(bar);
        Obj("Anchor", bar);
        Add<SpriteRenderer>(bar, r => r.sprite = Art("bar"));
        Add<CircleCollider2D>(bar, c => c.radius = 0.6f);
        Add<Brus>(bar, b => b.inviz = kind == "inviz");
        BrusControll control = Add<BrusControll>(bar, c => { c.crug = Obj("Circle", bar); c.speed = 90; c.brusPref = below; });
        // The first call of OnEnableKostyl is marked delayed, so Call.Invoke starts a coroutine on
        // the invoking behaviour that ends by calling BrusControll.On instead of calling it at
        // once.
        Ugly.Call turn = Add<OnEnableKostyl>(bar).calls[0];
        turn.delayed = true;
        turn.call.AddListener(control.On);
        return bar;
    }
}
