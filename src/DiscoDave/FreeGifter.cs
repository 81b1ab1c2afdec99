/*
 * Tracks a timed free coin gift. The next availability time is stored in the player profile as
 * ticks. The coin amount is held only in memory and is redrawn at construction and after each
 * claim.
 */
using System;
using UnityEngine;

namespace DiscoDave
{
    public struct FreeGiftStatus
    {
        public bool Available { get; set; }
        public TimeSpan UntilAvailable { get; set; }
        public int Coins { get; set; }
    }

    public class FreeGifter
    {
        private int _minCoins;
        private int _maxCoins;
        private int _giftCoins;

        TimeSpan _interval;
        private PlayerProfile _playerProfile;

        public FreeGifter(PlayerProfile playerProfile, TimeSpan interval, int minCoins, int maxCoins) {
            _minCoins = minCoins;
            _maxCoins = maxCoins;

            _interval = interval;
            _playerProfile = playerProfile;

            _giftCoins = RandomCoins();
        }

        private int RandomCoins() {
            // Works in tens: min 25 and max 100 give Range(2, 11), whose upper bound is exclusive,
            // so the result is 20 to 100 in steps of 10.
            var minCoins = _minCoins/10;
            var maxCoins = _maxCoins/10 + 1;
            return UnityEngine.Random.Range(minCoins, maxCoins)*10;
        }

        public FreeGiftStatus GetGiftStatus() {
            var availableAt = new DateTime(_playerProfile.NextFreeGift());
            var now = DateTime.Now;
            // With no saved time, NextFreeGift returns the current ticks, so a first gift is
            // available.
            bool available = now >= availableAt;

            return new FreeGiftStatus {
                Available = available,
                UntilAvailable = availableAt - now,
                Coins = _giftCoins
            };
        }

        public FreeGiftStatus ConsumeFreeGift() {
            // The status is taken before rescheduling, so the caller gets the coins that were on
            // offer; Available is not checked here.
            var current = GetGiftStatus();
            ScheduleNextGift();
            return current;
        }

        private void ScheduleNextGift() {
            var current = DateTime.Now;
            var next = current + _interval;

            _playerProfile.SetNextFreeGift(next.Ticks);
            _giftCoins = RandomCoins();
        }
    }
}
