// Plain stand-in of the Vungle SDK (global Vungle): after init an ad is available at once and blank;
// playing it prints a line and reports a completed view.
using System;
using UnityEngine;

public class AdFinishedEventArgs : EventArgs
{
    public bool IsCompletedView { get; set; }
}

public static class Vungle
{
    static string _appId;

    public static event Action<AdFinishedEventArgs> onAdFinishedEvent;

    static Vungle()
    {
        EngineHost.Resetting += () =>
        {
            _appId = null;
            onAdFinishedEvent = null;
        };
    }

    public static void init(string androidAppId, string iosAppId) { _appId = androidAppId; }

    public static bool isAdvertAvailable() { return _appId != null; }

    public static void playAd()
    {
        EngineHost.Print("Vungle: ad for " + _appId + " watched");
        if (onAdFinishedEvent != null) onAdFinishedEvent(new AdFinishedEventArgs { IsCompletedView = true });
    }
}
