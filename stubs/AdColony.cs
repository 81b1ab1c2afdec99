// Plain stand-in of the AdColony SDK (global AdColony, V4VC rewarded videos): a configured zone is ready at
// once and blank; showing it prints a line and reports a successful view.
using UnityEngine;
using System.Collections.Generic;

public static class AdColony
{
    public delegate void AdColonyV4VCResultDelegate(bool success, string name, int amount);

    public static AdColonyV4VCResultDelegate OnV4VCResult;

    static readonly HashSet<string> _zones = new HashSet<string>();

    static AdColony()
    {
        EngineHost.Resetting += () =>
        {
            _zones.Clear();
            OnV4VCResult = null;
        };
    }

    public static void Configure(string appVersion, string appId, params string[] zoneIds)
    {
        _zones.UnionWith(zoneIds);
    }

    public static bool IsV4VCAvailable(string zoneId) { return _zones.Contains(zoneId); }

    public static bool ShowV4VC(bool popupResult, string zoneId)
    {
        EngineHost.Print("AdColony: rewarded video watched in zone " + zoneId);
        if (OnV4VCResult != null) OnV4VCResult(true, "reward", 1);
        return true;
    }
}
