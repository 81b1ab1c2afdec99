using System;
using UnityEngine.Purchasing;

namespace FENBENOR.IAP
{
	/// <summary>
	/// Google Play restores owned products by itself when the store starts, so there is nothing
	/// to do but report success.
	/// </summary>
	public class AndroidPurchaseRestorer : IPurchaseRestorer
	{
		public void RestorePurchases(IExtensionProvider extensions, Action<bool> callback)
		{
			callback(true);
		}
	}
}
