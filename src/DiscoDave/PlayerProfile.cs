/*
 * Stores player progress in Unity PlayerPrefs under fixed keys. This covers the flags, score and
 * highscore, the selected character, coins, the next free-gift time, and per-id unlock and
 * purchase markers. Flag setters write to disk at once through PrefsSet. The other setters only
 * write to PlayerPrefs and depend on Save, or on Unity's own save at quit, to reach disk.
 */
using System;
using UnityEngine;

namespace DiscoDave
{
    public class PlayerProfile
    {
        // keys
        private const string ADS_REMOVED = "AdsRemoved";
        private const string PLAYED_TUTORIAL = "PlayedTutorial";
        private const string RATED_US = "RatedUs";
        private const string SCORE = "Score";
        private const string HIGHSCORE = "Highscore";
        private const string SELECTED_CHARACTER = "SelectedCharacter";
        private const string CHARACTER_PREFIX = "Character.";
        private const string PRODUCT_PREFIX = "Product.";
        private const string COINS = "Coins";
        private const string FREE_GIFT = "FreeGift";
        private const string HACK_FOUND = "HackFound";
        private const string HACKER_ID = "Hacker";

        private string _defaultCharacterId;

        public PlayerProfile(string defaultCharacterId) {
            _defaultCharacterId = defaultCharacterId;
        }

        public bool PlayedTutorial {
            get {
                // A flag is true only if its key exists and holds exactly 1; a missing key reads
                // as false.
                return PrefsHasSet(PLAYED_TUTORIAL, 1);
            }
            set {
                PrefsSet(PLAYED_TUTORIAL, value? 1: 0);
            }
        }
        
        public bool RatedUs {
            get {
                return PrefsHasSet(RATED_US, 1);
            }
            set {
                PrefsSet(RATED_US, value? 1: 0);
            }
        }

        public bool FoundHack {
            get {
                return PrefsHasSet(HACK_FOUND, 1);
            }
            set {
                PrefsSet(HACK_FOUND, value? 1: 0);
            }
        }

        public string SelectedCharacterId
        {
            get
            {
                // Falls back to the constructor's id while nothing has been selected.
                return PlayerPrefs.GetString(SELECTED_CHARACTER, _defaultCharacterId);
            }
            set
            {
                PlayerPrefs.SetString(SELECTED_CHARACTER, value);
            }
        }

        public int Coins
        {
            get
            {
                // A profile with no stored coins reads as 99.
                return PlayerPrefs.GetInt(COINS, 99);
            }
            set
            {
                PlayerPrefs.SetInt(COINS, value);
            }
        }

        /// <summary>
        /// HasKey is checked first because GetInt without a default returns 0 for a missing key.
        /// </summary>
        private bool PrefsHasSet(string key, int value) {
            return PlayerPrefs.HasKey(key) && 
                    PlayerPrefs.GetInt(key) == value;
        }

        private void PrefsSet(string key, int value) {
            PlayerPrefs.SetInt(key, value);
            PlayerPrefs.Save();
        }

        public long GetScore()
        {
            // Scores are kept as 32-bit ints; SubmitScore casts down, so only values within int
            // range are stored unchanged.
            return PlayerPrefs.GetInt(SCORE, 0);
        }

        public long GetHighscore()
        {
            return PlayerPrefs.GetInt(HIGHSCORE, 0);
        }

        public void SubmitScore(long score)
        {
            // The last score is always stored. The highscore changes only on a strictly greater
            // score, so a highscore of 300 stays 300 when 300 is submitted.
            PlayerPrefs.SetInt(SCORE, (int)score);
            var highscore = GetHighscore();
            if (score > highscore) {
                PlayerPrefs.SetInt(HIGHSCORE, (int)score);
            }
        }

        public void UnlockCharacter(string characterId)
        {
            var key = CHARACTER_PREFIX + characterId;
            PlayerPrefs.SetInt(key, 1);
        }

        public bool HasUnlockedCharacter(string characterId)
        {
            var key = CHARACTER_PREFIX + characterId;
            // An unlock is detected by the key's presence alone, whereas HasBoughtProduct requires
            // the value 1.
            return PlayerPrefs.HasKey(key);
        }

        /// <summary>
        /// Unlocks the character with id Hacker, then sets FoundHack, which also saves prefs.
        /// </summary>
        public void UnlockSecretCharacter() {
            this.UnlockCharacter(HACKER_ID);
            this.FoundHack = true;
        }

        public void AddCoins(int value) {
            Coins += value;
        }

        public long NextFreeGift() {
            // PlayerPrefs has no long type, so ticks are stored as a decimal string. When nothing
            // is stored, the current time is returned, which makes a first gift available at once.
            string now = DateTime.Now.Ticks.ToString();
            string gift = PlayerPrefs.GetString(FREE_GIFT, now);
            return long.Parse(gift);
        }

        public void SetNextFreeGift(long time) {
            string gift = time.ToString();
            PlayerPrefs.SetString(FREE_GIFT, gift);
        }

        public void BoughtProduct(string productId)
        {
            var key = PRODUCT_PREFIX + productId;
            PlayerPrefs.SetInt(key, 1);
        }

        public bool HasBoughtProduct(string productId)
        {
            var key = PRODUCT_PREFIX + productId;
            return PlayerPrefs.GetInt(key, 0) == 1;
        }

        public void Clear()
        {
            // Deletes every PlayerPrefs key, including any not written by this class.
            PlayerPrefs.DeleteAll();
        }

        public void Save() {
            PlayerPrefs.Save();
        }
    }
}
