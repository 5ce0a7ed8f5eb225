// The rules, branches and error paths that the jobs rest on.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test inherits Play's fresh start, with PlayerPrefs cleared, the random seed fixed at 3 and
/// console output captured, so checks on saved keys and printed text see only this test's effects.
/// </summary>
public class RuleTests : Play
{
    [Fact]
    public void TCManagerStartsTheHelperItselfOnlyWithoutAPManager()
    {
        Engine.Reset();
        // The platform is set before scene 0 is loaded, so the objects created by that load start
        // up under Android.
        Application.platform = RuntimePlatform.Android;
        Scenes.Register();
        Engine.LoadScene(0);
        // APManager is switched off before the first frame, which leaves TCManager to start the
        // helper; the printed text must hold the run call but not the initAndShowApGdpr call.
        Find("APManager").SetActive(false);
        Engine.Frame();
        string java = Printed();
        Assert.Contains(".run(currentActivity)", java);
        Assert.DoesNotContain("initAndShowApGdpr", java);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(TCManager)));
    }

    [Fact]
    public void BoosterPricesRiseAndStopAtThreeLevels()
    {
        OpenGame(("money", 2000));
        Program.Press("ShopControll", "ShopOn");
        // There are four presses but only three levels: 2000 minus the final 1100 is 900 spent, so
        // the fourth press changes neither the money nor busterInt[0].
        for (int i = 0; i < 4; i++) Program.Press("Booster0", "Buy");
        Assert.Equal(1100, ShopControll.Instance.money);
        Assert.Equal(3, ShopControll.Instance.busterInt[0]);
        Assert.False(Find("Booster0").GetComponent<BuyBuster>().Cena.gameObject.activeSelf);
        // Reopening the shop after Replay checks that the three bought levels come back as three
        // green marks and that the price stays at 700.
        Program.Press("GMenu", "Replay");
        Program.Press("ShopControll", "ShopOn");
        Assert.Equal(3, Find("Booster0").GetComponent<BuyBuster>().buyImage.Count(i => i.sprite?.name == "green"));
        Assert.Equal(700, Find("Booster0").GetComponent<BuyBuster>().cena);
    }

    [Fact]
    public void OwnedLocationsAndSkinsAreChosenWithoutPaying()
    {
        OpenGame(("money", 0), ("level2", 1), ("player3", 1));
        Program.Press("ShopControll", "ShopOn");
        // ChanjePanelShop takes the page index, with 1 for locations and 2 for skins, as the loop
        // below also uses.
        Program.Press("ShopControll", "ChanjePanelShop", 1);
        Program.Press("Location2", "Buy");
        Program.Press("ShopControll", "ChanjePanelShop", 2);
        Program.Press("Skin3", "Buy");
        Assert.False(Shown("NoMoneyPanel"));
        Assert.Equal(2, PlayerPrefs.GetInt("levelSkin"));
        Assert.Equal(3, PlayerPrefs.GetInt("playerSkin"));
        Assert.Equal(0, ShopControll.Instance.money);
        // Skin0 was never saved as owned, yet with zero money it is still chosen, so the first
        // skin needs no purchase.
        Program.Press("Skin0", "Buy");
        Assert.Equal(0, PlayerPrefs.GetInt("playerSkin"));
    }

    [Fact]
    public void TooLittleMoneyShowsThePanelAndBuysNothing()
    {
        OpenGame(("money", 50));
        Program.Press("ShopControll", "ShopOn");
        foreach (var (page, button, method) in new[] { (0, "Booster1", "Buy"), (1, "Location1", "Buy"), (2, "Skin1", "Buy"), (2, "Chalk", "Bay") })
        {
            Program.Press("ShopControll", "ChanjePanelShop", page);
            Program.Press(button, method);
            Assert.True(Shown("NoMoneyPanel"));
            // The panel is closed each round so that the next Shown check reflects only the next
            // press.
            Program.Press("ShopControll", "NoMoneyOff");
            Assert.False(Shown("NoMoneyPanel"));
        }
        Assert.Equal(50, PlayerPrefs.GetInt("money"));
        // A default of -1 tells a key that was never written apart from one saved as zero.
        Assert.Equal(new[] { -1, -1, -1, -1 }, new[] { "Buster1", "level1", "player1", "elementChalk" }.Select(k => PlayerPrefs.GetInt(k, -1)));
    }

    [Fact]
    public void ALockedDifficultyIsIgnored()
    {
        OpenGame(("record0", 99));
        Assert.True(Shown("Lock"));
        // The Lock is shown, so choosing difficulty 1 must change nothing: not the outline, not
        // slojInt and not the click sound.
        Program.Press("ShopControll", "ChanjeSlojnost", 1);
        Assert.True(Find("Difficulty0").GetComponent<Outline>().enabled);
        Assert.False(Find("Difficulty1").GetComponent<Outline>().enabled);
        Assert.Equal(-1, PlayerPrefs.GetInt("slojInt", -1));
        Assert.DoesNotContain("Sound: click", Printed());
    }

    [Fact]
    public void ARecordNotBeatenStaysAndTheCountUpSettlesOnTheSums()
    {
        // A record of 1000 must survive one jump, and the starting 7 coins make the total
        // checkable as 7 plus the run's coins.
        StartRun(("record0", 1000), ("money", 7), ("tutor", 23));
        ShopControll.Instance.animValue = 3;
        SwingAndRelease();
        Fall();
        Assert.Equal(1000, PlayerPrefs.GetInt("record0"));
        // finalMoney is read before the four-second wait, and the texts must settle on it once the
        // count-ups end.
        int coins = ShopControll.Instance.finalMoney;
        Program.Wait(4);
        Assert.Equal(coins.ToString(), TextIn("LosePanel"));
        Assert.Equal((7 + coins).ToString(), Find("TotalCoins").GetComponent<Text>().text);
    }

    [Fact]
    public void FastAndLowBarSpeedsHoldForTwoOrdinaryCatches()
    {
        StartRun(("tutor", 23));
        Catch();
        var speeds = new List<float>();
        // Each bar kind is spawned at the hands for one frame. Kind 1 gives 300 for two ordinary
        // bars, then 180 again; kind 2 gives 120 likewise; kind 3 keeps 180.
        foreach (int kind in new[] { 1, 0, 0, 0, 2, 0, 0, 0, 3 })
        {
            UnityEngine.Object.Instantiate(Level.brusPref[kind], Find("Hands").transform.position, Quaternion.identity);
            Engine.Frame();
            speeds.Add(GameControll.Instance.speed);
        }
        Assert.Equal(new[] { 300f, 300, 300, 180, 120, 120, 120, 180, 180 }, speeds);
    }

    [Fact]
    public void TwoOrThreeNormalBarsFollowAFastOrLowBar()
    {
        OpenGame();
        Program.Press("ShopControll", "ShopOn");
        Program.Press("ShopControll", "PlayGame");
        var bars = new List<GameObject>();
        for (int x = 0; x < 1500; x += 4)
        {
            // With no tap the gymnast is moved by hand, 4 units per frame at height 20, so that
            // bars keep being spawned ahead.
            Gymnast.transform.position = new Vector2(x, 20);
            Engine.Frame();
            bars.AddRange(Engine.Active().Where(g => g.name.StartsWith("Bar ") && !g.name.StartsWith("Bar below") && !bars.Contains(g)));
        }
        string tags = string.Concat(bars.Select(b => b.tag[0]));
        Assert.Contains("f", tags);
        Assert.Contains("l", tags);
        // The first letters of the tags form a string such as nnfnnl, and the pattern rejects two
        // f or l letters that are adjacent or have just one n between them.
        Assert.DoesNotMatch("[fl]n?[fl]", tags);
    }

    [Fact]
    public void AJumpBonusRestoresNoMoreThanTheBoosterAllows()
    {
        StartRun(("tutor", 23));
        // Touch drops a copy of bonus 0 onto the gymnast; with no booster bought, maxJump ends at
        // 2 and Jump2 stays hidden.
        Touch(Level.bonus[0]);
        Assert.Equal(2, GameControll.Instance.maxJump);
        Assert.False(Shown("Jump2"));
    }
}
