/*
 * Shop for two products, ad removal and the coin multiplier. Each time the screen becomes visible,
 * each product's button is set from the shop's product data and the profile. A bought product
 * hides its button and shows its purchased marker; otherwise the button shows the price or a
 * locked label. While the screen is on the stack, it listens for purchases to refresh itself. The
 * restore button reports its progress in the message text.
 */
using Atlas;
using FENBENOR;
using FENBENOR.IAP;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace DiscoDave
{
    public class ShopScreen : MonoBehaviour, IScreen
    {
        /// <summary>
        /// Localization key shown on buttons for products that cannot be bought.
        /// </summary>
        const string LOCKED = "LOCKED";

        [SerializeField]
        Text _message;

        [SerializeField]
        Button _coinButton;

        [SerializeField]
        Button _adsButton;

        [SerializeField]
        GameObject _purchasedCoin;

        [SerializeField]
        GameObject _purchasedAds;

        [SerializeField]
        Button _restoreButton;

        [SerializeField]
        GameObject _restoreArea;

        [Dependency]
        ScreenStack _screenStack;

        [Dependency]
        PlayerProfile _playerProfile;

        [Dependency]
        ILocalizer _localizer;

        [Dependency]
        Shop _shop;

        public void Init()
        {
            IOC.InjectDependenciesInto(this);
            // Listeners are added once in Init, not on each show.
            _adsButton.onClick.AddListener(BuyAdsRemove);
            _coinButton.onClick.AddListener(BuyCoinMultiplier);
            _restoreButton.onClick.AddListener(RestorePurchases);
        }

        void OnProductPurchased(string productId)
        {
            // Purchases of other products do not refresh this screen.
            if(productId == IAPs.AdRemoval.Id || productId == IAPs.CoinMultiplier.Id)
            {
                BecameVisible();
            }
        }

        public void AddedToStack(ScreenParams paramz)
        {
            BecameVisible();
            // Paired with the unsubscribe in RemovedFromStack, so refreshes happen only while this
            // screen is on the stack.
            _shop.OnProductPurchased += OnProductPurchased;
        }

        void ConfigureButton(Button button, GameObject alternativeMessage, ShopProduct meta)
        {
            // A product counts as bought if either the profile records it or the shop marks it as
            // owned.
            var alreadyBought = _playerProfile.HasBoughtProduct(meta.Id) || meta.Owned;
            button.gameObject.SetActive(!alreadyBought);
            // A product that is not bought and not available stays visible, shows LOCKED and
            // cannot be clicked.
            button.interactable = !alreadyBought && meta.AvailableToPurchase;

            var txt = meta.AvailableToPurchase ? meta.CurrencyPrice : _localizer.Get(LOCKED);
            // The true argument also finds the label when it is inactive.
            button.GetComponentInChildren<Text>(true).text = txt;

            alternativeMessage.gameObject.SetActive(alreadyBought);
        }

        void ConfigureCoinMultiplier()
        {
            var id = IAPs.CoinMultiplier.Id;
            var meta = _shop.GetProduct(id);
            ConfigureButton(_coinButton, _purchasedCoin, meta);
        }

        void ConfigureRemoveAds()
        {
            var id = IAPs.AdRemoval.Id;
            var meta = _shop.GetProduct(id);
            ConfigureButton(_adsButton, _purchasedAds, meta);
        }

        void BuyAdsRemove()
        {
            _shop.Purchase(IAPs.AdRemoval.Id);
        }

        void BuyCoinMultiplier()
        {
            _shop.Purchase(IAPs.CoinMultiplier.Id);
        }

        void RestorePurchases()
        {
            _message.text = _localizer.Get("RESTORING");
            // The callback's result replaces the "RESTORING" text.
            _shop.RestorePurchases((bool ok) =>
            {
                // Show message ON("RESTORED") or ON ERROR("COULD_NOT_RESTORE")
                _message.text = ok ? _localizer.Get("RESTORED") : _localizer.Get("COULD_NOT_RESTORE");
            });
        }

        public void RemovedFromStack()
        {
            BecameHidden();
            _shop.OnProductPurchased -= OnProductPurchased;
        }

        public void BecameVisible()
        {
            gameObject.SetActive(true);
            ConfigureRemoveAds();
            ConfigureCoinMultiplier();
            ConfigureRestorePurchases();
            // Clears the message on each show; a purchase refresh also clears any restore result.
            _message.text = string.Empty;
        }

        void ConfigureRestorePurchases()
        {
            // Keeps the restore area hidden on every show.
            _restoreArea.SetActive(false);
        }

        public void BecameHidden()
        {
            gameObject.SetActive(false);
        }

        public void BackButtonHandler()
        {
            _screenStack.Pop();
        }
    }
}
