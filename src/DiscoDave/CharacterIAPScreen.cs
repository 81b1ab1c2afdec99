/*
 * Drives a character carousel. On each push it builds one scroll item per character, skipping the
 * Hacker entry until the profile records the hack as found. It then fetches each item's unlock
 * state and hands the item objects to a SnappingScroll. Focus changes from the scroll set the
 * name, description and action button, and the button either starts a game, starts a store
 * purchase or follows a cross-promotion. Purchases return through the shop's OnProductPurchased
 * event, which unlocks the character and refreshes every item. Init must run before the first
 * AddedToStack, because it creates the handler and focus event that AddedToStack hands out.
 */
using System.Linq;
using FENBENOR;
using FENBENOR.IAP;
using UnityEngine;
using UnityEngine.UI;

namespace DiscoDave {
    public class CharacterIAPScreen : MonoBehaviour, IScreen {
        private const string HACKER_ID = "Hacker";

        [SerializeField] private GameObject _snappingScrollPanel;
        [SerializeField] private SnappingScroll _snappingScroll;
        [SerializeField] private UICharacterWrapper _characterItemComponentPrefab;
        [SerializeField] private Text _characterNameText;
        [SerializeField] private Text _buttonText;
        [SerializeField] private Text _collectionInfoText;
    	[SerializeField] private Text _characterDescriptionText;
    	[SerializeField] private GameObject _canvas3DCamera;

        [Atlas.Dependency] private ScreenStack _screenStack;
        [Atlas.Dependency] private Shop _shop;
        [Atlas.Dependency] private CharacterUnlocker _characterUnlocker;
        [Atlas.Dependency] private PlayerProfile _playerProfile;
        [Atlas.Dependency] private ILocalizer _localizer;
        [Atlas.Dependency] private IAchievements _achievements;

        /// <summary>
        /// Rebuilt on every AddedToStack in the same order given to the scroll, so focus and snap
        /// indices index straight into it.
        /// </summary>
        private ScrollItem[] _scrollItems;
        private ScrollFocusEvent _onItemFocus;
        /// <summary>
        /// Cached in Init so every push subscribes this one delegate; the method-group removal in
        /// RemovedFromStack still matches it, since delegates compare by method and target.
        /// </summary>
        private System.Action<string> _shopPurchaseHandler;

    	public void Init() {
            IOC.InjectDependenciesInto(this);

            _shopPurchaseHandler = OnCharacterPurchased;
            _onItemFocus = new ScrollFocusEvent();
            _onItemFocus.AddListener(OnItemFocus);
        }

        private ScrollItem BuildScrollItem(CharacterDef characterData) {
            // Loads the character prefab by its Resources path, instantiates it and a separate
            // wrapper, then gives the character instance to the wrapper.
            var characterPrefab = Resources.Load(characterData.PrefabPath) as GameObject;
            var characterInst = GameObject.Instantiate(characterPrefab);
            var componentWrapper = GameObject.Instantiate(_characterItemComponentPrefab.gameObject);
            var uiCharacter = componentWrapper.GetComponent<UICharacterWrapper>();
            uiCharacter.Init(characterInst);

            return new ScrollItem {
                CharacterData = characterData,
                UICharacter = uiCharacter
            };
        }

        private void UpdateDataForScrollItem(ScrollItem item) {
            // Re-reads unlock details by character Id, so the item reflects unlocks made since it
            // was built.
            item.UnlockStats = _characterUnlocker.GetCharacterUnlockDetails(item.CharacterData.Id);
        }

        private void UpdateUIForScrollItem(ScrollItem item) {
            // Depends on UnlockStats, so UpdateDataForScrollItem must run first.
            bool available = item.UnlockStats.Unlocked;
            item.UICharacter.SetAvailable(available);
        }

        private ScrollItem[] BuildScrollItems() {
            // Example: with 12 characters and the hack not found, the array holds 11. Subtracting
            // one matches the loop only when exactly one entry carries HACKER_ID.
            int count = _playerProfile.FoundHack ? GameCharacters.All.Length : (GameCharacters.All.Length - 1);

            ScrollItem[] items = new ScrollItem[count];

            // j counts filled slots apart from i, so items stay packed with no gap where the
            // Hacker entry was skipped.
            int j = 0;
            for (int i = 0; i < GameCharacters.All.Length; i++) {
                if (GameCharacters.All[i].Id.Equals(HACKER_ID) && !_playerProfile.FoundHack) {
                    continue;
                }
                items[j] = BuildScrollItem(GameCharacters.All[i]);
                j++;
            }

            return items;
        }

        /// <summary>
        /// Reads UnlockStats, so call it only after UpdateItems has filled them.
        /// </summary>
        private int GetUnlockedCharactersCount(ScrollItem[] characters) {
            int count = 0;
            for (int i = 0; i < characters.Length; i++) {
                count += characters[i].UnlockStats.Unlocked ? 1 : 0;
            }
            return count;
        }

        public void AddedToStack(ScreenParams paramz) {
            BecameVisible();

            _scrollItems = BuildScrollItems();
            UpdateItems();

            // Counted after UpdateItems so the totals are current; for example, 4 unlocked of 11
            // shown passes "4" and "11" to UNLOCK_STATS.
            int unlockedCount = GetUnlockedCharactersCount(_scrollItems);
            _collectionInfoText.text = _localizer.Get("UNLOCK_STATS", unlockedCount.ToString(), _scrollItems.Length.ToString());

            var itemGameObjects = _scrollItems.Select(x => x.UICharacter.gameObject);
            // Sizes follow screen height using integer math. At 1080 pixels the spacing is
            // 108000/480 = 225, the normal scale 135 and the snapped scale 270, so the snapped
            // item is about twice the size of the rest.
            var snappingScrollParams = new ScrollLayoutParams {
                ItemSpacing = Screen.height * 100 / 480,
                ItemNormalScale = Screen.height * 100 / 800,
                ItemSnappedScale = Screen.height * 200 / 800
            };

            _snappingScroll.Init(itemGameObjects, snappingScrollParams);
            _snappingScroll.OnItemFocus = _onItemFocus;
            _shop.OnProductPurchased += _shopPurchaseHandler;
        }

        public void RemovedFromStack() {
            BecameHidden();

            _shop.OnProductPurchased -= OnCharacterPurchased;
        }

        private void ShowSnappingScroll() {
            _snappingScrollPanel.SetActive(true);
        }

        private void HideSnappingScroll() {
            _snappingScrollPanel.SetActive(false);
        }

        private bool CanPlayWith(CharacterUnlockStats unlockStats) {
            return unlockStats.Unlocked;
        }

        private bool CanBuy(CharacterUnlockStats unlockStats) {
            // Both must hold: the character must be unlockable by IAP and its store product must
            // currently be purchasable.
            return unlockStats.UnlockableByIAP && unlockStats.IAPProduct.AvailableToPurchase;
        }

        private bool IsCrossPromoted(CharacterUnlockStats unlockStats) {
            return unlockStats.UnlockableByCrossPromotion;
        }

        /// <summary>
        /// Branch order sets priority. An unlocked character shows PLAY even if it is buyable, a
        /// buyable one shows the store's price string, and cross-promotion and LOCKED come last.
        /// </summary>
        private string GetButtonText(ScrollItem item) {
            CharacterUnlockStats unlockStats = item.UnlockStats;
            if (CanPlayWith(unlockStats)) {
                return _localizer.Get("PLAY");
            } else if (CanBuy(unlockStats)) {
                return unlockStats.IAPProduct.CurrencyPrice;
            } else if (IsCrossPromoted(unlockStats)) {
                return _localizer.Get("UNLOCK");
            } else {
                return _localizer.Get("LOCKED");
            }
        }

        private void OnItemFocus(int itemIndex) {
            // itemIndex comes from the scroll and indexes _scrollItems directly, so both must keep
            // the same order.
            ScrollItem item = _scrollItems[itemIndex];

            _characterNameText.text = item.CharacterData.Name;
            _characterDescriptionText.text = item.CharacterData.Description;
            _buttonText.text = GetButtonText(item);
        }

        public void ButtonHandler() {
            ScrollState scrollState = _snappingScroll.GetState();
            // Returns early only when the scroll is both unsnapped and away from index 0; in every
            // other state the press acts on SnappedItemIndex.
            if (!scrollState.Snapped && scrollState.SnappedItemIndex != 0) {
                return;
            }

            ScrollItem focusedItem = _scrollItems[scrollState.SnappedItemIndex];
            CharacterUnlockStats unlockStats = focusedItem.UnlockStats;

            // Same priority as GetButtonText, so the action matches the label; a LOCKED item falls
            // through and the press does nothing.
            if (CanPlayWith(unlockStats)) {
                StartGame(focusedItem.CharacterData.Id);
            } else if (CanBuy(unlockStats)) {
                _shop.Purchase(focusedItem.UnlockStats.IAPProduct.Id);
            } else if (IsCrossPromoted(unlockStats)) {
                HandleCrossPromotion(focusedItem);
            }
        }

        private void HandleCrossPromotion(ScrollItem item) {
            CharacterUnlockStats unlockStats = item.UnlockStats;
            // Opens the cross-promotion store link, then unlocks the character in the profile. It
            // refreshes only this item's data, availability look and button label before checking
            // achievements.
            var rateUs = new RateUs(unlockStats.CrossPromotion.StoreURL);
            rateUs.Redirect();

            _playerProfile.UnlockCharacter(unlockStats.Character.Id);
            UpdateDataForScrollItem(item);
            UpdateUIForScrollItem(item);

            _buttonText.text = GetButtonText(item);

            CheckUnlockAchievements();
        }

        public void BackButtonHandler() {
            _screenStack.Pop();
        }

        private void StartGame(string characterId) {
            _playerProfile.SelectedCharacterId = characterId;
            // Pops every screen above Scene, including this one, then pushes Gameplay with default
            // params.
            _screenStack.PopUntil(Screens.Scene);
            _screenStack.Push(Screens.Gameplay, default(ScreenParams));
        }

        private void OnCharacterPurchased(string productId) {
            // The event carries only a product id, so every item is refreshed rather than just the
            // focused one, and the label is rebuilt for whatever is snapped now.
            _characterUnlocker.IAPUnlock(productId);
            UpdateItems();
            UpdateTextOnButton();

            CheckUnlockAchievements();
        }

        private void CheckUnlockAchievements() {
            // All three thresholds are checked on every unlock.
            AchievementCheckers.Unlocked1Character.Check(_achievements, _characterUnlocker);
            AchievementCheckers.Unlocked3Characters.Check(_achievements, _characterUnlocker);
            AchievementCheckers.Unlocked10Characters.Check(_achievements, _characterUnlocker);
        }

        private void UpdateTextOnButton() {
            ScrollState scrollState = _snappingScroll.GetState();

            // Reuses focus handling so the name, description and button text all refresh for the
            // snapped item.
            OnItemFocus(scrollState.SnappedItemIndex);
        }

        private void UpdateItems() {
            foreach (ScrollItem item in _scrollItems) {
                UpdateDataForScrollItem(item);
                UpdateUIForScrollItem(item);
            }
        }

        public void BecameHidden() {
        	_canvas3DCamera.SetActive(false);
            EmptyList();
            HideSnappingScroll();
            gameObject.SetActive(false);
        }

        public void BecameVisible() {
        	_canvas3DCamera.SetActive(true);
            ShowSnappingScroll();
            gameObject.SetActive(true);
        }

        private void EmptyList() {
            // Destroys each child of the scroll's first child, from last to first. Unity defers
            // Destroy to the end of the frame, so the children still count until then.
            Transform content = _snappingScroll.transform.GetChild(0).transform;
            var count = content.childCount;
            for (int i = count - 1; i >= 0; i--) {
                Destroy(content.GetChild(i).gameObject);
            }
        }
    }
}
