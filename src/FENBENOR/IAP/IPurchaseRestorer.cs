/*
 * Contract for restoring past purchases through store extensions; it reports a success flag.
 */
using System;
using UnityEngine.Purchasing;

namespace FENBENOR.IAP
{
	public interface IPurchaseRestorer
	{
		void RestorePurchases(IExtensionProvider extensions, Action<bool> callback);
	}
}
