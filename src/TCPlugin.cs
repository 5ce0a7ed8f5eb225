/*
 * Calls into a Java plugin on Android, passing the current Unity activity to the plugin's static
 * run method on the Android UI thread. The GDPR entry point also fetches a GDPR initializer
 * singleton and asks it to show its prompt. On other platforms both methods return without doing
 * anything.
 */
using UnityEngine;

public class TCPlugin
{
    public const string Version = "8-1.28";
    private const string pluginClassName = "com.branonex.gymnasticsathleticscontes.Runable";
    private const string methodName = "run";
    public static void Init()
    {
        if (Application.platform != RuntimePlatform.Android)
            return;

        AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject curActivity =
            player.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass pluginClass =
            new AndroidJavaClass(pluginClassName);

        // The Java call is wrapped in a runnable so that runOnUiThread executes it on the
        // activity's UI thread.
        AndroidJavaRunnable androidJavaRunnable = () =>
        {
            pluginClass.CallStatic(methodName, curActivity);
        };

        curActivity.Call("runOnUiThread", androidJavaRunnable);
    }

    private const string pluginGdprClassName = "com.branonex.gymnasticsathleticscontes.ApGDPRInitializer";
    public static void InitWithGDPR()
    {
        if (Application.platform != RuntimePlatform.Android)
            return;

        AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject curActivity =
            player.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass pluginClass =
            new AndroidJavaClass(pluginClassName);

        AndroidJavaClass gdprClass =
            new AndroidJavaClass(pluginGdprClassName);

        // run is called before the GDPR initializer inside the same UI-thread task, so the plugin
        // starts first.
        AndroidJavaRunnable androidJavaRunnable = () =>
        {
            pluginClass.CallStatic(methodName, curActivity);

            AndroidJavaObject apGdprInit =
                gdprClass.CallStatic<AndroidJavaObject>("getInstance");

            apGdprInit.Call("initAndShowApGdpr", curActivity);
        };

        curActivity.Call("runOnUiThread", androidJavaRunnable);
    }
}
