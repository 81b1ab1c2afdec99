// Plain stand-in of Unity Ads (UnityEngine.Advertisements): after Initialize every placement is ready at
// once and blank; showing one prints a line and reports Finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static string _gameId;
        static bool _testMode;

        static Advertisement()
        {
            EngineHost.Resetting += () => _gameId = null;
        }

        public static void Initialize(string gameId, bool testMode)
        {
            _gameId = gameId;
            _testMode = testMode;
        }

        public static bool IsReady(string placementId) { return _gameId != null; }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            EngineHost.Print("Unity Ads: " + placementId + " watched" + (_testMode ? " (test ad)" : ""));
            if (showOptions.resultCallback != null) showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
