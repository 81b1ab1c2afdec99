using System;
using System.Linq;
using FENBENOR.IAP;

namespace DiscoDave
{
    /// <summary>
    /// Tells how each character can be unlocked and unlocks them: by purchase, or by the coin
    /// lottery, which draws any character but the secret Hacker for a fixed price.
    /// </summary>
    public class CharacterUnlocker
    {
        /// <summary>
        /// Price of one lottery draw; new players start with 99 coins, one short of it.
        /// </summary>
        private const int UNLOCK_COINS = 100;

        private Shop _shop;
        private PlayerProfile _playerProfile;
        private CharacterOffer[] _offers;
        private CharacterDef[] _allCharacters;

        public CharacterUnlocker(Shop shop, PlayerProfile playerProfile, CharacterOffer[] offers, CharacterDef[] allCharacters)
        {
            _shop = shop;
            _playerProfile = playerProfile;
            _offers = offers;
            _allCharacters = allCharacters;
        }

        public int UnlockedCharacterCount()
        {
            return _allCharacters.Count(x => _playerProfile.HasUnlockedCharacter(x.Id));
        }

        /// <summary>
        /// A character without an offer gets the details of CharacterOffers.Empty.
        /// </summary>
        public CharacterUnlockStats GetCharacterUnlockDetails(string characterId)
        {
            var offer = Array.Find(_offers, x => x.CharacterDef.Id == characterId);
            if (offer.CharacterDef.Id == null)
            {
                offer = CharacterOffers.Empty;
            }
            var unlock = offer.UnlockInfo;
            return new CharacterUnlockStats
            {
                Character = Array.Find(_allCharacters, x => x.Id == characterId),
                Unlocked = _playerProfile.HasUnlockedCharacter(characterId),
                UnlockableByIAP = unlock.HasIAP,
                UnlockableByCrossPromotion = unlock.HasCrossPromotion,
                IAPProduct = unlock.HasIAP ? _shop.GetProduct(unlock.IAP.Id) : new ShopProduct(),
                CrossPromotion = unlock.CrossPromotion
            };
        }

        /// <summary>
        /// Unlocks the character whose offer sells the product; other products unlock nothing.
        /// </summary>
        public void IAPUnlock(string productId)
        {
            foreach (var offer in _offers)
            {
                if (offer.UnlockInfo.HasIAP && offer.UnlockInfo.IAP.Id == productId)
                {
                    _playerProfile.UnlockCharacter(offer.CharacterDef.Id);
                }
            }
        }

        public LoterryUnlockStats GetLotteryStats()
        {
            int coins = _playerProfile.Coins;
            return new LoterryUnlockStats
            {
                EnoughCoinsForUnlock = coins >= UNLOCK_COINS,
                RequiredCoinsForNextUnlock = Math.Max(UNLOCK_COINS - coins, 0),
                UnlockCoins = UNLOCK_COINS
            };
        }

        /// <summary>
        /// Spends the price and unlocks a character drawn among all but the Hacker; the draw may
        /// give one already owned. Callers check EnoughCoinsForUnlock first.
        /// </summary>
        public LotteryExtraction LotteryUnlock()
        {
            var candidates = _allCharacters.Where(x => x.Id != GameCharacters.Hacker.Id).ToArray();
            var character = candidates[UnityEngine.Random.Range(0, candidates.Length)];
            _playerProfile.AddCoins(-UNLOCK_COINS);
            bool isNew = !_playerProfile.HasUnlockedCharacter(character.Id);
            _playerProfile.UnlockCharacter(character.Id);
            return new LotteryExtraction { Character = character, IsNew = isNew };
        }
    }
}
