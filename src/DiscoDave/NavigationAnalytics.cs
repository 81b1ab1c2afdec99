/*
 * Counts and logs visits to a fixed set of screens. The class installs itself as the screen
 * stack's push callback. Each push of a tracked screen increments that screen's counter and logs a
 * ScreenNavigation event right away. LogSession sends all counters together as a single
 * ScreenNavigationStats event.
 */
using System.Collections.Generic;
using FENBENOR;

namespace DiscoDave
{
    public class NavigationAnalytics
    {
        private IAnalytics _analytics;
        private ScreenStack _screenStack;
        private Dictionary<ScreenId, int> _trackedScreens;

        public NavigationAnalytics(ScreenStack screenStack, IAnalytics analytics) {
            _screenStack = screenStack;
            _analytics = analytics;

            _trackedScreens = new Dictionary<ScreenId, int>() {
                { Screens.MainMenu, 0 },
                { Screens.Gameplay, 0 },
                { Screens.Pause, 0 },
                { Screens.GameOver, 0 },
                { Screens.CharacterIAP, 0 },
                { Screens.CharacterUnlock, 0 },
                { Screens.Shop, 0 },
                { Screens.Gift, 0 },
                { Screens.RewardedVideo, 0 },
            };

            // Plain assignment replaces whatever handler OnPush held before.
            _screenStack.OnPush = OnScreenStackPush;
        }

        private void OnScreenStackPush(ScreenStack stack) {
            // The pushed screen is read from the top of the stack, so the callback must run after
            // the push completes.
            var current = stack.Top();

            // Untracked screens are neither counted nor logged.
            if (_trackedScreens.ContainsKey(current.Id)) {
                _trackedScreens[current.Id]++;
                LogScreenPush(current.Id);
            }
        }

        private void LogScreenPush(ScreenId id) {
            var analyticsEvent = new AnalyticsEvent("ScreenNavigation");
            analyticsEvent.Add("screen", id.ToString());
            _analytics.Log(analyticsEvent);
        }

        /// <summary>
        /// Counters are not reset after logging, so repeated calls report running totals.
        /// </summary>
        public void LogSession() {
            var analyticsEvent = new AnalyticsEvent("ScreenNavigationStats");
            foreach(var pair in _trackedScreens) {
                analyticsEvent.Add(pair.Key.ToString(), pair.Value);
            }

            _analytics.Log(analyticsEvent);
        }
    }
}
