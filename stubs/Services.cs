// Stand-ins for the outside services the scripts call. No ad, store or analytics service is reached
// here: ads and analytics events are printed, the load listener is told at once that loading is done,
// and the store events are raised by nothing but a test's own call. The hidden class names stay as
// they stand.
using System;
using System.Collections.Generic;

/// <summary>Ad service stand-in: shows no ad, prints the placement.</summary>
public class AdManager
{
    public static AdManager Instance = new AdManager();
    public void Show(string placement) => Console.WriteLine("Ad: " + placement);
}

/// <summary>Ad service stand-in under its hidden name: shows no ad, prints the placement.</summary>
public class EZDixaceA2058AYz91197559env
{
    public static EZDixaceA2058AYz91197559env Instance = new EZDixaceA2058AYz91197559env();
    public void Show(string placement) => Console.WriteLine("Ad: " + placement);
}

/// <summary>Load listener stand-in: keeps its listeners and tells each at once that loading is done.</summary>
public static class WFaiUD5114M9004Y3887ItWzsZOIGyX
{
    static readonly List<Action<bool>> listeners = new List<Action<bool>>();

    public static void AddOnLoadListener(Action<bool> listener)
    {
        listeners.Add(listener);
        listener(true);
    }

    public static void RemoveOnLoadListener(Action<bool> listener) => listeners.Remove(listener);
}

/// <summary>Store events stand-in: nothing is bought here, so nothing raises them but a test's own call.</summary>
public static class FvSuLVM5526F9191FBLDbq7788GYaW
{
    public static Action<int> OnAddMoney;
    public static Action OnWinLevel;
}

namespace AnalyticsPack
{
    /// <summary>Analytics stand-in: prints each event.</summary>
    public class Analytics
    {
        public static Analytics Instance = new Analytics();
        public Events events = new Events();

        public class Events
        {
            public MainEvents main = new MainEvents();
        }

        public class MainEvents
        {
            public void BuyItem(int kind, int item) => Console.WriteLine("Analytics: BuyItem " + kind + " " + item);
        }
    }
}

namespace UnityEngine.Advertisements
{
    // The ad package's namespace, which GMenu and the Buy* scripts name; they call nothing in it.
    internal static class Advertisement { }
}
