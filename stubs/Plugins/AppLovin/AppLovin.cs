// Stand-in for the AppLovin plug-in: plain interstitials with no network. Preloading succeeds locally;
// ShowInterstitial prints "[Ads] ..." and the ad is shown and closed at once. Events reach the listener
// object as the plug-in sends them: the message onAppLovinEventReceived with LOADEDINTER, DISPLAYEDINTER,
// HIDDENINTER.
using System;
using UnityEngine;

public static class AppLovin
{
    static string listener;
    static bool preloaded;

    public static void SetSdkKey(string sdkKey) { }
    public static void InitializeSdk() { }
    public static void SetUnityAdListener(string gameObjectName) { listener = gameObjectName; }

    public static void PreloadInterstitial()
    {
        preloaded = true;
        Send("LOADEDINTER");
    }

    public static bool HasPreloadedInterstitial() => preloaded;

    public static void ShowInterstitial()
    {
        if (!preloaded) return;
        preloaded = false;
        Console.WriteLine("[Ads] interstitial");
        Send("DISPLAYEDINTER");
        Send("HIDDENINTER");
    }

    static void Send(string ev)
    {
        if (listener == null) return;
        GameObject target = GameObject.Find(listener);
        if (target != null) target.SendMessage("onAppLovinEventReceived", ev, SendMessageOptions.DontRequireReceiver);
    }
}
