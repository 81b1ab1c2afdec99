/*
 * Decides when to offer the rating prompt, and records acceptance before redirecting.
 */
using FENBENOR;
using UnityEngine;

namespace DiscoDave
{
    public class DiscoRateUs
    {
        private RateUs _rate;
        private PlayerProfile _playerProfile;
        private int _minimumHighscoreForShow;

        public DiscoRateUs(RateUs rate, PlayerProfile playerProfile, int minimumHighscoreForShow)
        {
            _rate = rate;
            _playerProfile = playerProfile;
            _minimumHighscoreForShow = minimumHighscoreForShow;
        }

        public bool CanRateUs()
        {
            bool noRateUsYet = !_playerProfile.RatedUs;
            bool enoughHighscore = _playerProfile.GetHighscore() >= _minimumHighscoreForShow;
            // SubmitScore raises the highscore only when the last score beats it, so this holds
            // when the last game set or tied the record. With highscore 300, a score of 300 passes
            // and 250 fails.
            bool newHighscore = _playerProfile.GetScore() >= _playerProfile.GetHighscore();

            return noRateUsYet && enoughHighscore && newHighscore;
        }

        public void HandleWantToRatedUs()
        {
            // The flag is set first, so CanRateUs returns false from then on.
            _playerProfile.RatedUs = true;
            _rate.Redirect();
        }
    }
}
