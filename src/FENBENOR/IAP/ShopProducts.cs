namespace FENBENOR.IAP
{
	/// <summary>
	/// The product definitions the shop registers with the store.
	/// </summary>
	public class ShopProducts
	{
		public ShopProductDef[] All { get; private set; }

		public ShopProducts(ShopProductDef[] products)
		{
			All = products;
		}
	}
}
