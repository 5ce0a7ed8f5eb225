// One short test for each thing the game offers, through the scripts as the example's scenes join them.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests : Play
{
    [Fact]
    public void PluginStartsThroughAPManagerOnAndroidOnly()
    {
        Program.Start(android: true);
        string java = Printed();
        // On Android the start goes through Java: the activity's runOnUiThread gets a runnable,
        // exactly one printed line ends in a run call that takes the activity, the consent call
        // follows, and no TCManager is left in the scene.
        Assert.Contains("Java: currentActivity.runOnUiThread(runnable)", java);
        Assert.Single(java.Split('\n'), l => l.EndsWith(".run(currentActivity)"));
        Assert.Contains("getInstance.initAndShowApGdpr(currentActivity)", java);
        Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(TCManager)));

        // A second start off Android prints no Java line; this check expects Printed to hold only
        // what was printed after its read at the line above.
        Program.Start();
        Assert.DoesNotContain("Java:", Printed());
    }

    [Fact]
    public void MusicIsMadeOncePlayedAndKept()
    {
        Program.Start();
        Program.Press("Menu", "PlayLevel");
        Program.Press("GMenu", "GoToMenu");
        // After a run and a return to the menu there is still one active object tagged sound, and
        // the music was printed once, so the menu neither makes nor starts a second music player.
        Assert.Single(Engine.Active(), g => g.tag == "sound");
        Assert.Single(Printed().Split('\n'), l => l == "Sound: music");
    }

    [Fact]
    public void MenuHidesLoadingTogglesLicenceAndPlays()
    {
        Program.Start();
        Assert.False(Shown("LoadingPanel"));
        // License is pressed twice: the first press opens the licence panel in place of the main
        // one, and the second goes back.
        Program.Press("Menu", "License");
        Assert.True(Shown("LicensePanel") && !Shown("MainPanel"));
        Program.Press("Menu", "License");
        Assert.True(Shown("MainPanel") && !Shown("LicensePanel"));
        Assert.Contains("Sound: click", Printed());
        Program.Press("Menu", "PlayLevel");
        Assert.True(Shown("DifficultyPanel"));
    }

    [Fact]
    public void SavedStateIsLoadedAndShown()
    {
        // OpenGame takes key and value pairs for the saved state. Here money 120, record 150 on
        // difficulty 0 and slojInt 1 should come back as the shop's money text, the best score
        // line and the outline on Difficulty1.
        OpenGame(("money", 120), ("record0", 150), ("slojInt", 1), ("buster0", 2), ("levelSkin", 2), ("playerSkin", 1));
        ShopControll shop = ShopControll.Instance;
        Assert.Equal("120", shop.Money.text);
        Assert.Equal(new[] { 2, 0, 0, 2 }, shop.busterInt);
        Assert.Equal("BEST SCORE: 150 m", TextIn("Difficulty0"));
        Assert.True(Find("Difficulty1").GetComponent<Outline>().enabled);
        Assert.Equal("beach", shop.Back[0].sprite.name);
        Assert.Equal(1, shop.playerSkinInt);
    }

    [Fact]
    public void AnOpenDifficultyIsChosenAndSaved()
    {
        // A record of 100 on difficulty 0 is enough to keep the Lock hidden, so difficulty 1 can
        // be chosen; choosing it moves the outline and saves slojInt.
        OpenGame(("record0", 100));
        Assert.False(Shown("Lock"));
        Program.Press("ShopControll", "ChanjeSlojnost", 1);
        Assert.True(Find("Difficulty1").GetComponent<Outline>().enabled);
        Assert.False(Find("Difficulty0").GetComponent<Outline>().enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("slojInt"));
    }

    [Fact]
    public void ShopPanelsAndTabsSwitch()
    {
        OpenGame();
        Program.Press("ShopControll", "ShopOn");
        Assert.True(Shown("ShopPanel") && !Shown("DifficultyPanel"));
        Program.Press("ShopControll", "ChanjePanelShop", 2);
        Assert.True(Shown("SkinsPage") && !Shown("BoostersPage"));
        // The open tab is dimmed to alpha 200/255 and the other tab stays at 1; the third argument
        // makes xUnit round both values to three decimals before comparing.
        Assert.Equal(200 / 255f, Find("SkinsTab").GetComponent<Image>().color.a, 3);
        Assert.Equal(1f, Find("BoostersTab").GetComponent<Image>().color.a);
        Program.Press("ShopControll", "BackToSlojnist");
        Assert.True(Shown("DifficultyPanel") && !Shown("ShopPanel"));
    }

    [Fact]
    public void BoosterUpgradeIsPaidSavedAndUsedByTheRun()
    {
        // From 1000 coins the first level of Booster3 costs 100: money drops to 900, the button
        // shows the next price of 300, and three keys are saved: level 1, price 300, and the value
        // 3 that the next run reads as maxJump.
        OpenGame(("money", 1000));
        Program.Press("ShopControll", "ShopOn");
        Program.Press("Booster3", "Buy");
        Assert.Equal(900, ShopControll.Instance.money);
        Assert.Equal("300", TextIn("Booster3"));
        Assert.Equal(1, PlayerPrefs.GetInt("Buster3"));
        Assert.Equal(300, PlayerPrefs.GetInt("cenaBuster3"));
        Assert.Equal(3, PlayerPrefs.GetInt("buster3"));
        Program.Press("ShopControll", "PlayGame");
        Assert.Equal(3, GameControll.Instance.maxJump);
        Assert.True(Shown("Jump2") && !Shown("Jump3"));
    }

    [Fact]
    public void LocationIsBoughtThenChosenAndUsedByTheRun()
    {
        // With 600 coins the first press buys Location1 for 500, leaving 100; the second press
        // selects it and saves levelSkin 1, and every background of the next run then uses the gym
        // sprite.
        OpenGame(("money", 600));
        Program.Press("ShopControll", "ShopOn");
        Program.Press("ShopControll", "ChanjePanelShop", 1);
        Program.Press("Location1", "Buy");
        Assert.Equal(100, ShopControll.Instance.money);
        Assert.Equal("park", ShopControll.Instance.Back[0].sprite.name);
        Program.Press("Location1", "Buy");
        Assert.Equal("gym", ShopControll.Instance.Back[1].sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("levelSkin"));
        Program.Press("ShopControll", "PlayGame");
        Location level = (Location)UnityEngine.Object.FindObjectOfType(typeof(Location));
        Assert.All(level.fon, f => Assert.Equal("gym", f.sprite.name));
    }

    [Fact]
    public void SkinIsBoughtThenChosenAndSpawned()
    {
        OpenGame(("money", 600));
        Program.Press("ShopControll", "ShopOn");
        Program.Press("ShopControll", "ChanjePanelShop", 2);
        // The first Buy on Skin2 leaves the chosen skin at 0; only the second press selects it,
        // and the run then spawns a clone of the Player2 prefab.
        Program.Press("Skin2", "Buy");
        Assert.Equal(0, ShopControll.Instance.playerSkinInt);
        Program.Press("Skin2", "Buy");
        Assert.Equal(2, PlayerPrefs.GetInt("playerSkin"));
        Program.Press("ShopControll", "PlayGame");
        Assert.Equal("Player2(Clone)", Gymnast.name);
    }

    [Fact]
    public void ShopElementIsBoughtAndStaysGone()
    {
        OpenGame(("money", 500));
        Program.Press("ShopControll", "ShopOn");
        Program.Press("ShopControll", "ChanjePanelShop", 2);
        // Chalk costs 200, so 500 coins become 300. After Replay the skins page is opened again,
        // and Skin0 being shown proves the page is open while Chalk stays hidden.
        Assert.Equal("200", TextIn("Chalk"));
        Program.Press("Chalk", "Bay");
        Assert.Equal(300, PlayerPrefs.GetInt("money"));
        Assert.False(Shown("Chalk"));
        Program.Press("GMenu", "Replay");
        Program.Press("ShopControll", "ShopOn");
        Program.Press("ShopControll", "ChanjePanelShop", 2);
        Assert.True(Shown("Skin0"));
        Assert.False(Shown("Chalk"));
    }

    [Fact]
    public void ARunJumpsCatchesSwingsReleasesAndCounts()
    {
        // Each catch pays 5 coins and shows +5. After a swing and release the gymnast has no
        // parent and moves right at more than 5.
        StartRun();
        Assert.True(GameControll.Instance.move);
        Catch();
        Assert.Equal(5, ShopControll.Instance.finalMoney);
        Assert.Equal("+5", Find("Amount").GetComponent<Text>().text);
        SwingAndRelease();
        Assert.Null(Gymnast.transform.parent);
        Assert.True(Gymnast.GetComponent<Rigidbody2D>().velocity.x > 5);
        Catch();
        Assert.Equal(10, ShopControll.Instance.finalMoney);
        Assert.True(Find("Main Camera").transform.position.x > 10);
        Program.Tap();
        Program.Tap();
        // After the two taps maxJump reads 1 and the Jump1 icon is dimmed to alpha 150/255.
        Assert.Equal(1, GameControll.Instance.maxJump);
        Assert.Equal(150 / 255f, Find("Jump1").GetComponent<Image>().color.a, 3);
        // The gymnast's x is cast to int before the integer division by 3, so an x of 20.7 shows
        // DISTANCE: 6.
        Assert.Equal("DISTANCE: " + (int)Gymnast.transform.position.x / 3, Find("Distance").GetComponent<Text>().text);
    }

    [Fact]
    public void PickupsGiveCoinsJumpsFlightAndTheRecordSign()
    {
        // A saved record of only 2 is passed soon after the release; the loop runs for up to 120
        // frames until the record sign shows.
        StartRun(("record0", 2), ("tutor", 23));
        SwingAndRelease();
        for (int i = 0; i < 120 && !Shown("RecordSign"); i++) Engine.Frame();
        Assert.Contains("Sound: record", Printed());
        Assert.Equal(15, ShopControll.Instance.finalMoney);
        Program.Tap();
        // bonus[0] adds a jump, bonus[2] adds 10 coins (15 to 25) and bonus[1] starts super mode,
        // in which a swipe up lifts the gymnast by more than 1. Five seconds later super mode has
        // ended and the speed along x is at least 8.
        Touch(Level.bonus[0]);
        Assert.Equal(2, GameControll.Instance.maxJump);
        Touch(Level.bonus[2]);
        Assert.Equal(25, ShopControll.Instance.finalMoney);
        Touch(Level.bonus[1]);
        Assert.True(GameControll.Instance.super);
        float y = Gymnast.transform.position.y;
        Program.Swipe(true);
        Assert.True(Gymnast.transform.position.y > y + 1);
        Program.Wait(5);
        Assert.False(GameControll.Instance.super);
        Assert.True(Gymnast.GetComponent<Rigidbody2D>().velocity.x >= 8);
    }

    [Fact]
    public void TutorialPromptsShowOnceUntilTapAndSwipe()
    {
        OpenGame();
        Program.Press("ShopControll", "ShopOn");
        Program.Press("ShopControll", "PlayGame");
        // A first run with no tutor value shows the tap prompt until the first tap.
        Assert.True(Shown("TutorialTap"));
        Program.Tap();
        Assert.False(Shown("TutorialTap"));
        Program.Wait(0.5f);
        Program.Tap();
        Catch();
        Touch(Level.bonus[1]);
        // bonus[1] brings up the swipe prompt and stops time. A tap does not close the prompt;
        // only a swipe does, and it also sets timeScale back to 1. After Restart neither prompt
        // comes back.
        Assert.True(Shown("TutorialSwipe"));
        Assert.Equal(0, Time.timeScale);
        Program.Tap();
        Assert.True(Shown("TutorialSwipe"));
        Program.Swipe(false);
        Assert.False(Shown("TutorialSwipe"));
        Assert.Equal(1, Time.timeScale);
        Program.Press("ShopControll", "Restart");
        Program.Wait(1);
        Assert.False(Shown("TutorialTap"));
        Touch(Level.bonus[1]);
        Assert.False(Shown("TutorialSwipe"));
    }

    [Fact]
    public void FallingEndsTheRunSavesRecordAndCountsCoinsUp()
    {
        StartRun(("money", 40), ("tutor", 23));
        SwingAndRelease();
        Fall();
        // The run's coins, at least 10 here, are added to the saved money at once, and the
        // distance is saved as the new record0 and shown.
        int coins = ShopControll.Instance.finalMoney;
        Assert.True(coins >= 10);
        Assert.Equal("DISTANCE: " + PlayerPrefs.GetInt("record0"), Find("Distance").GetComponent<Text>().text);
        Assert.True(PlayerPrefs.GetInt("record0") > 0);
        Assert.Equal(40 + coins, PlayerPrefs.GetInt("money"));
        string printed = Printed();
        Assert.Contains("Sound: fall", printed);
        Assert.Contains("Ad: lose", printed);
        Assert.False(Shown("LosePanel"));
        // The lose panel appears only after about a second. Three more seconds let its coin text
        // count up to the run's coins, and TotalCoins and the shop then show 40 plus those coins.
        Program.Wait(1.1f);
        Assert.True(Shown("LosePanel") && !Shown("GamePanel"));
        Program.Wait(3);
        Assert.Equal(coins.ToString(), TextIn("LosePanel"));
        Assert.Equal((40 + coins).ToString(), Find("TotalCoins").GetComponent<Text>().text);
        Assert.Equal(40 + coins, ShopControll.Instance.money);
    }

    [Fact]
    public void AfterARunRestartReplayAndMenuStartAgainWithTimeRunning()
    {
        StartRun(("money", 40), ("tutor", 23));
        Fall();
        int coins = ShopControll.Instance.finalMoney;
        Program.Wait(1.02f);
        // Restart after a lose keeps the new money, hides the lose panel, puts the gymnast back at
        // y -2 and resets the run's coins to 0.
        Program.Press("ShopControll", "Restart");
        Assert.Equal(40 + coins, ShopControll.Instance.money);
        Assert.True(Shown("GamePanel") && !Shown("LosePanel"));
        Assert.Equal(-2, Gymnast.transform.position.y);
        Assert.Equal(0, ShopControll.Instance.finalMoney);
        // Replay and GoToMenu, each pressed while paused, still leave timeScale at 1.
        Program.Press("GMenu", "Pause");
        Program.Press("GMenu", "Replay");
        Assert.True(Shown("DifficultyPanel") && Time.timeScale == 1);
        Program.Press("GMenu", "Pause");
        Program.Press("GMenu", "GoToMenu");
        Assert.True(Shown("MainPanel") && Time.timeScale == 1);
    }

    [Fact]
    public void PauseStopsTimeAndTapsUntilShortlyAfterItEnds()
    {
        StartRun(("tutor", 23));
        Catch();
        Program.Press("GMenu", "Pause");
        // Pausing sets timeScale to 0 and prints the pause ad. A tap while paused and a tap just
        // after PauseOff leave the gymnast holding on; a tap 0.2 s later releases it.
        Assert.True(Shown("PausePanel") && Time.timeScale == 0);
        Assert.Contains("Ad: pause", Printed());
        Program.Tap();
        Program.Press("GMenu", "PauseOff");
        Assert.True(!Shown("PausePanel") && Time.timeScale == 1);
        Program.Tap();
        Assert.NotNull(Gymnast.transform.parent);
        Program.Wait(0.2f);
        Program.Tap();
        Assert.Null(Gymnast.transform.parent);
        // The pointer is set near the top of the screen with no button down, and five seconds
        // later the run has ended.
        Input.Set(new Vector3(Screen.width / 2, Screen.height * 0.95f), false, false);
        Program.Wait(5);
        Assert.False(GameControll.Instance.game);
    }

    [Fact]
    public void WinAndLosePanelsShowWithSoundAndAd()
    {
        OpenGame();
        Program.Press("GMenu", "Lose");
        Assert.True(Shown("LosePanel"));
        // These exact matches expect Printed to give only what was printed since it was last read
        // or since OpenGame.
        Assert.Equal("Sound: ding\nAd: lose\n", Printed());
        Program.Press("GameControll", "WinCheat");
        Assert.True(Shown("WinPanel"));
        Assert.Equal("Sound: fanfare\nAd: win\n", Printed());
        OpenGame();
        Program.Press("GMenu", "Win");
        Assert.True(Shown("WinPanel"));
        Assert.Contains("Sound: fanfare\nAd: win\n", Printed());
    }

    [Fact]
    public void CheatsAddMoneyOpenEveryDifficultyAndEraseAll()
    {
        OpenGame();
        Program.Press("GMenu", "GetMOney");
        // GetMOney sets the saved money to 50000, and OpenAllLevel sets both records to 1000, so
        // no Lock shows. Cleare puts money and records back to 0, and the Lock shows again.
        Assert.Equal(50000, PlayerPrefs.GetInt("money"));
        Program.Press("ShopControll", "OpenAllLevel");
        Assert.Equal(new[] { 1000, 1000 }, ShopControll.Instance.records);
        Assert.False(Shown("Lock"));
        Program.Press("GMenu", "Cleare");
        Assert.Equal(0, ShopControll.Instance.money);
        Assert.Equal(0, PlayerPrefs.GetInt("record0"));
        Assert.True(Shown("Lock"));
    }

    [Fact]
    public void StoreEventsReachTheShopOnlyWhileItIsEnabled()
    {
        OpenGame(("money", 10));
        // The store's static delegates add 70 to 10 coins, giving 80, and a win opens the next
        // difficulty. After leaving for the menu both delegates are null again, so the shop has
        // removed its handlers.
        FvSuLVM5526F9191FBLDbq7788GYaW.OnAddMoney(70);
        Assert.Equal("80", ShopControll.Instance.Money.text);
        FvSuLVM5526F9191FBLDbq7788GYaW.OnWinLevel();
        Program.Wait(0.1f);
        Assert.False(Shown("Lock"));
        Program.Press("GMenu", "GoToMenu");
        Assert.Null(FvSuLVM5526F9191FBLDbq7788GYaW.OnAddMoney);
        Assert.Null(FvSuLVM5526F9191FBLDbq7788GYaW.OnWinLevel);
    }

    [Fact]
    public void ColorAPulsesAndDropStopsItAtFullOpacity()
    {
        OpenGame();
        Program.Press("ShopControll", "ShopOn");
        Program.Press("ShopControll", "PlayGame");
        Image prompt = Find("TutorialTap").GetComponent<Image>();
        float lowest = 1;
        // Over 120 frames the tap prompt's alpha falls to between 0.35 and 0.41 and then rises
        // again. Drop sets it to 1 and disables the ColorA.
        for (int i = 0; i < 120; i++, Engine.Frame()) lowest = Math.Min(lowest, prompt.color.a);
        Assert.InRange(lowest, 0.35f, 0.41f);
        Assert.True(prompt.color.a > lowest);
        Program.Press("TutorialTap", "Drop");
        Assert.Equal(1, prompt.color.a);
        Assert.False(prompt.GetComponent<ColorA>().enabled);
        // A ColorA on another object, with obj set to the prompt, fades the prompt's image, so it
        // drives the object it is given; two frames pass before the alpha drops below 1.
        ColorA other = new GameObject("Pulse").AddComponent<ColorA>();
        other.UI = true;
        other.speed = 5;
        other.obj = prompt.gameObject;
        Engine.Frame();
        Engine.Frame();
        Assert.True(prompt.color.a < 1);
    }

    [Fact]
    public void RotateScaleAndStrelkaSwingPulseAndSlide()
    {
        OpenGame();
        Program.Press("ShopControll", "ShopOn");
        Transform play = Find("PlayButton").transform;
        // By half a second the play button has shrunk below 0.95, and at one second it is back to
        // 1. The shine, turned past 150 degrees after two seconds, reads lower one second later.
        // The arrow is at y 60 at half a second and back at 0 at one second.
        Program.Wait(0.5f);
        Assert.True(play.localScale.x < 0.95f);
        Program.Wait(0.5f);
        Assert.Equal(1, play.localScale.x, 1);
        Program.Press("GMenu", "Lose");
        Transform shine = Find("Shine").transform;
        Program.Wait(2);
        float turned = shine.rotation.eulerAngles.z;
        Assert.True(turned > 150);
        Program.Wait(1);
        Assert.True(shine.rotation.eulerAngles.z < turned);
        Program.Press("ShopControll", "PlayGame");
        GameControll.Instance.tutorialObject[1].SetActive(true);
        Transform arrow = Find("Arrow").transform;
        Program.Wait(0.5f);
        Assert.Equal(60, arrow.localPosition.y, 1);
        Program.Wait(0.5f);
        Assert.Equal(0, arrow.localPosition.y, 1);
    }

    [Fact]
    public void BonusesBobAndTheFloatingTextRisesFadesAndHides()
    {
        StartRun(("tutor", 23));
        // A coin copied at y 0 rises to 0.5 at one second and is back at 0 at two seconds.
        Transform coin = UnityEngine.Object.Instantiate(Level.bonus[2], new Vector2(-20, 0), Quaternion.identity).transform;
        Program.Wait(1);
        Assert.Equal(0.5f, coin.position.y, 1);
        Program.Wait(1);
        Assert.Equal(0, coin.position.y, 1);
        // TextUp(5) shows the floating text. Within a second it rises by more than 1 while its
        // Amount fades below 0.6 alpha, and it is hidden by 1.5 seconds.
        ShopControll.Instance.TextUp(5);
        Transform text = Find("TextUp").transform;
        float y = text.position.y;
        Program.Wait(1);
        Assert.True(text.position.y > y + 1);
        Assert.True(Find("Amount").GetComponent<Text>().color.a < 0.6f);
        Program.Wait(0.5f);
        Assert.False(Shown("TextUp"));
    }

    [Fact]
    public void InvizBarFadesAndLetsGoAfterFiveSeconds()
    {
        StartRun(("tutor", 23));
        // An Inviz bar placed at the hands is caught within one frame, so the gymnast's parent's
        // parent is the bar. At 4.5 seconds its alpha is below 0 yet the gymnast still holds on;
        // by 5.1 seconds it has let go.
        Brus bar = UnityEngine.Object.Instantiate(Level.brusPref[3], Find("Hands").transform.position, Quaternion.identity).GetComponent<Brus>();
        Engine.Frame();
        Assert.Equal(bar.transform, Gymnast.transform.parent.parent);
        Program.Wait(4.5f);
        Assert.True(bar.GetComponent<SpriteRenderer>().color.a < 0);
        Assert.NotNull(Gymnast.transform.parent);
        Program.Wait(0.6f);
        Assert.Null(Gymnast.transform.parent);
    }

    [Fact]
    public void HighBarsAddABarBelowAndFarBarsAreRemoved()
    {
        StartRun(("tutor", 23));
        // A bar is made at y 3.6 each frame, up to 20 times, until a Bar below clone appears; that
        // clone stands 3 lower, at 0.6.
        for (int i = 0; i < 20 && !Shown("Bar below(Clone)"); i++, Engine.Frame())
            UnityEngine.Object.Instantiate(Level.brusPref[0], new Vector2(30, 3.6f), Quaternion.identity);
        Assert.Equal(0.6f, Find("Bar below(Clone)").transform.position.y, 3);
        // A bar at x 50 is gone one frame after it is made.
        GameObject far = UnityEngine.Object.Instantiate(Level.brusPref[0], new Vector2(50, 0), Quaternion.identity);
        Engine.Frame();
        Assert.True(far == null);
    }

    [Fact]
    public void KostylCallsRunOnEnableAfterTheirDelayAndOnDisable()
    {
        OpenGame();
        Program.Press("ShopControll", "ShopOn");
        Program.Press("ShopControll", "PlayGame");
        // Child 1 of a new bar has not turned on its first frame and has turned by the second; a
        // tap then disables the tap prompt's ColorA.
        Transform circle = UnityEngine.Object.Instantiate(Level.brusPref[0], new Vector2(30, 0), Quaternion.identity).transform.GetChild(1);
        Engine.Frame();
        Assert.Equal(0, circle.rotation.eulerAngles.z);
        Engine.Frame();
        Assert.True(circle.rotation.eulerAngles.z > 0);
        ColorA pulse = Find("TutorialTap").GetComponent<ColorA>();
        Program.Tap();
        Assert.False(pulse.enabled);
    }

    [Fact]
    public void LogoFollowsTheSystemLanguage()
    {
        // LANG is set to Russian and then to English, and the saved value is put back in finally
        // so that other tests read the original.
        string lang = Environment.GetEnvironmentVariable("LANG");
        try
        {
            Environment.SetEnvironmentVariable("LANG", "ru_RU.UTF-8");
            OpenGame();
            Assert.Equal("logo_ru", Find("Logo").GetComponent<Image>().sprite.name);
            Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
            OpenGame();
            Assert.Equal("logo_en", Find("Logo").GetComponent<Image>().sprite.name);
        }
        finally
        {
            Environment.SetEnvironmentVariable("LANG", lang);
        }
    }

    [Fact]
    public void SoundsPlayThroughTheirTwoSources()
    {
        OpenGame();
        // SoundPlay 2 plays the catch clip through the first source, and LoseWin 3 plays the fall
        // clip through the second.
        Program.Press("AudioControll", "SoundPlay", 2);
        Program.Press("AudioControll", "LoseWin", 3);
        Assert.Equal("Sound: catch\nSound: fall\n", Printed());
        Assert.Equal("catch", AudioControll.Instance.source[0].clip.name);
        Assert.Equal("fall", AudioControll.Instance.source[1].clip.name);
    }
}
