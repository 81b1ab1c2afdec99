/*
 * Scales coin rewards by an integer factor. The factory picks 3 when the coin-multiplier product
 * is owned according to either the saved profile or the shop, and 1 otherwise.
 */
using FENBENOR.IAP;

namespace DiscoDave
{
    public class CoinMultiplier
    {
        private int _factor;

        public CoinMultiplier(int factor)
        {
            _factor = factor;
        }

        public int MultiplyCoins(int coins)
        {
            return coins * _factor;
        }

        public static CoinMultiplier X3IfBought(PlayerProfile playerProfile, Shop shop) {
            var product = IAPs.CoinMultiplier;
            var realProduct = shop.GetProduct(product.Id);
            // Either source is enough: 50 coins become 150 even if only the shop reports
            // ownership.
            var boughtCredits = playerProfile.HasBoughtProduct(product.Id) || realProduct.Owned;
            return boughtCredits? new CoinMultiplier(3): new CoinMultiplier(1);
        }
    }
}
