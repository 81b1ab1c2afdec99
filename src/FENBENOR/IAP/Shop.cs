using System;
using UnityEngine.Purchasing;

namespace FENBENOR.IAP
{
	/// <summary>
	/// Store front over Unity IAP. Every product is registered with its Apple and Google ids; a
	/// purchase is announced through OnProductPurchased once the validator passes its receipt.
	/// </summary>
	public class Shop : IStoreListener
	{
		IReceiptValidator _validator;
		IPurchaseRestorer _restorer;
		ILogger _logger;
		IStoreController _controller;
		IExtensionProvider _extensions;

		public event Action<string> OnProductPurchased;

		public Shop(ShopProducts products, IReceiptValidator validator, IPurchaseRestorer restorer, ILogger logger)
		{
			_validator = validator;
			_restorer = restorer;
			_logger = logger;
			var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			foreach (var def in products.All)
			{
				builder.AddProduct(def.Id, def.Type, new IDs { { def.AppleId, AppleAppStore.Name }, { def.GoogleId, GooglePlay.Name } });
			}
			UnityPurchasing.Initialize(this, builder);
		}

		/// <summary>
		/// Before the store is up, or for an id it does not know, the product is neither owned nor
		/// available. A non-consumable with a receipt is owned.
		/// </summary>
		public ShopProduct GetProduct(string productId)
		{
			var product = _controller == null ? null : _controller.products.WithID(productId);
			if (product == null)
			{
				return new ShopProduct { Id = productId };
			}
			return new ShopProduct
			{
				Id = productId,
				Owned = product.hasReceipt,
				AvailableToPurchase = product.availableToPurchase,
				CurrencyPrice = product.metadata.localizedPriceString,
				CurrencyCode = product.metadata.isoCurrencyCode,
				CurrencyAmount = product.metadata.localizedPrice
			};
		}

		public void Purchase(string productId)
		{
			if (_controller == null)
			{
				_logger.Log("Store not initialized, cannot buy " + productId);
				return;
			}
			_controller.InitiatePurchase(productId);
		}

		public void RestorePurchases(Action<bool> callback)
		{
			_restorer.RestorePurchases(_extensions, callback);
		}

		public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
		{
			_controller = controller;
			_extensions = extensions;
		}

		public void OnInitializeFailed(InitializationFailureReason error)
		{
			_logger.Log("Store initialization failed: " + error);
		}

		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
		{
			var productId = e.purchasedProduct.definition.id;
			_validator.Validate(e.purchasedProduct, (ValidationStatus status) =>
			{
				if (status != ValidationStatus.Valid)
				{
					_logger.Log("Invalid receipt for " + productId);
				}
				else if (OnProductPurchased != null)
				{
					OnProductPurchased(productId);
				}
			});
			return PurchaseProcessingResult.Complete;
		}

		public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
		{
			_logger.Log("Purchase of " + product.definition.id + " failed: " + reason);
		}
	}
}
