/*
 * Coin figures for an unlock: whether enough coins are held, the coins needed for the next unlock,
 * and the unlock coin amount.
 */
namespace DiscoDave
{
	public struct LoterryUnlockStats
	{
		public bool EnoughCoinsForUnlock;
        public int RequiredCoinsForNextUnlock;
		public int UnlockCoins;
	};
}
