/*
 * Two structs: ShopProduct holds a product's current store state and its price as text and as an
 * amount; ShopProductDef maps a shared id to Apple and Google ids and a product type.
 */
using UnityEngine.Purchasing;

namespace FENBENOR.IAP 
{
	public struct ShopProduct 
	{
		public string Id;
		public bool Owned;
		public bool AvailableToPurchase;

		public string CurrencyPrice;
		public string CurrencyCode;

		public decimal CurrencyAmount;
	}

	public struct ShopProductDef 
	{
		public string Id;
		public string AppleId;
		public string GoogleId;

		public ProductType Type;
	}
}
