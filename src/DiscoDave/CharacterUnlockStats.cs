/*
 * Unlock state of one character, with IAP product and cross-promotion data for each way of
 * unlocking it.
 */
using FENBENOR.IAP;

namespace DiscoDave
{
	public struct CharacterUnlockStats
	{
		public CharacterDef Character;
		public bool Unlocked;
		public bool UnlockableByIAP;
		public bool UnlockableByCrossPromotion;
		public ShopProduct IAPProduct;
		public CrossPromotion CrossPromotion;
	}
}
