// Plain stand-in of the AppLovin SDK (global AppLovin): a preloaded ad is ready at once and blank; showing
// it prints a line and reports to the listener object by SendMessage("onAppLovinEventReceived", event),
// as the SDK does.
using UnityEngine;

public static class AppLovin
{
    static string _listenerName;
    static bool _interstitial;
    static bool _rewarded;

    static AppLovin()
    {
        EngineHost.Resetting += () =>
        {
            _listenerName = null;
            _interstitial = false;
            _rewarded = false;
        };
    }

    public static void SetSdkKey(string sdkKey) { }
    public static void InitializeSdk() { }
    public static void SetUnityAdListener(string gameObjectName) { _listenerName = gameObjectName; }

    public static void PreloadInterstitial() { _interstitial = true; }
    public static bool HasPreloadedInterstitial() { return _interstitial; }

    public static void ShowInterstitial()
    {
        _interstitial = false;
        EngineHost.Print("AppLovin: interstitial shown");
        Send("HIDDENINTER");
    }

    public static void LoadRewardedInterstitial() { _rewarded = true; }
    public static bool IsIncentInterstitialReady() { return _rewarded; }

    public static void ShowRewardedInterstitial()
    {
        _rewarded = false;
        EngineHost.Print("AppLovin: rewarded video watched");
        Send("REWARDAPPROVEDINFO");
        Send("HIDDENREWARDED");
    }

    static void Send(string ev)
    {
        GameObject.Find(_listenerName).SendMessage("onAppLovinEventReceived", ev);
    }
}
