// What the tests share: a new start from cleared PlayerPrefs, the user's actions through the
// example's own start, and a capture of what it prints. The engine's state is static, so the tests
// run one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    protected readonly StringWriter printed = new StringWriter();

    protected Play()
    {
        Console.SetOut(printed);
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(3);
    }

    protected static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);
    protected static bool Shown(string name) => Find(name) != null;
    protected static GameObject Gymnast => GameControll.Instance.player;
    protected static Location Level => (Location)UnityEngine.Object.FindObjectOfType(typeof(Location));

    /// <summary>A copy of the bonus prefab where the gymnast is, for one frame of physics.</summary>
    protected static void Touch(GameObject bonus)
    {
        UnityEngine.Object.Instantiate(bonus, Gymnast.transform.position, Quaternion.identity);
        Engine.Frame();
    }

    /// <summary>The text of the first child of the named object that has one.</summary>
    protected static string TextIn(string name)
    {
        Transform t = Find(name).transform;
        return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).GetComponent<Text>()).First(x => x != null).text;
    }

    protected string Printed()
    {
        string text = printed.ToString();
        printed.GetStringBuilder().Clear();
        return text;
    }

    /// <summary>The game scene from a new start, with the saved keys given as key, value pairs.</summary>
    protected void OpenGame(params (string key, int value)[] saved)
    {
        foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
        Program.Start();
        Program.Press("Menu", "PlayLevel");
        Printed();
    }

    /// <summary>A run from the shop's play button, up to the first jump.</summary>
    protected void StartRun(params (string key, int value)[] saved)
    {
        OpenGame(saved);
        Program.Press("ShopControll", "ShopOn");
        Program.Press("ShopControll", "PlayGame");
        Program.Wait(0.6f);
        Program.Tap();
    }

    /// <summary>Waits for a catch, then for the swing to carry the gymnast ahead of the bar.</summary>
    protected static void Catch()
    {
        for (int i = 0; i < 600 && Gymnast.transform.parent == null; i++) Engine.Frame();
        Assert.NotNull(Gymnast.transform.parent);
    }

    protected static void SwingAndRelease()
    {
        Catch();
        for (int i = 0; i < 600 && Gymnast.transform.position.x - GameControll.Instance.curBrus.transform.position.x < 2.4f; i++) Engine.Frame();
        Program.Tap();
    }

    /// <summary>Lets go of the bar when behind it, and waits for the fall.</summary>
    protected static void Fall()
    {
        for (int i = 0; i < 1200 && GameControll.Instance.game; i++)
            if (Gymnast.transform.parent != null && Gymnast.transform.position.x < GameControll.Instance.curBrus.transform.position.x - 1) Program.Tap();
            else Engine.Frame();
        Assert.False(GameControll.Instance.game);
    }
}
