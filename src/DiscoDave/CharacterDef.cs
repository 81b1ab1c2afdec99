/*
 * Describes playable characters and how each one is offered for unlocking. CharacterDef holds
 * identity and display data, UnlockInfo says whether unlocking goes through an in-app purchase
 * product or a cross-promotion store link, and CharacterOffer pairs the two. Each UnlockInfo
 * constructor sets exactly one of HasIAP and HasCrossPromotion and fills the other member with a
 * default, so check the flag before reading IAP or CrossPromotion.
 */
using System;
using FENBENOR;
using FENBENOR.IAP;

namespace DiscoDave
{
	public struct CrossPromotion
	{
		/// <summary>
		/// The this() call is needed because a struct constructor must initialise every field
		/// before assigning auto-properties.
		/// </summary>
		public CrossPromotion(string androidPlayStore)
			: this()
		{
			StoreURL = androidPlayStore;
		}

		/// <summary>
		/// Store URL for Play Store.
		/// </summary>
		public string StoreURL { get; private set; }
	}

	public struct UnlockInfo
	{
		public UnlockInfo(ShopProductDef iap)
			: this()
		{
			HasIAP = true;
			HasCrossPromotion = false;
			IAP = iap;
			// Filler only; a default CrossPromotion has a null StoreURL.
			CrossPromotion = new CrossPromotion();
		}

		public UnlockInfo(CrossPromotion crossPromotion)
			: this()
		{
			HasIAP = false;
			HasCrossPromotion = true;
			IAP = new ShopProductDef();
			CrossPromotion = crossPromotion;
		}

		public bool HasIAP { get; private set; }
		public bool HasCrossPromotion { get; private set; }

		public ShopProductDef IAP { get; private set; }
		public CrossPromotion CrossPromotion { get; private set; }
	}

	public struct CharacterOffer
	{
		public CharacterDef CharacterDef;
		public UnlockInfo UnlockInfo;

		/// <summary>
		/// Shortcut for the purchase case: wraps the product in an IAP-based UnlockInfo.
		/// </summary>
		public CharacterOffer(CharacterDef characterDef, ShopProductDef productDef)
		{
			CharacterDef = characterDef;
			UnlockInfo = new UnlockInfo(productDef);
		}

		public CharacterOffer(CharacterDef character, UnlockInfo unlock)
		{
			CharacterDef = character;
			UnlockInfo = unlock;
		}
	}

	public struct CharacterDef : IEquatable<CharacterDef>
	{
		/// <summary>
		/// Delegates to the full constructor with an empty description.
		/// </summary>
		public CharacterDef(string id, string name, string prefabPath, GameTheme theme = GameTheme.None)
			: this(id, name, prefabPath, string.Empty, theme)
		{ }

		public CharacterDef(string id, string name, string prefabPath, string description, GameTheme theme = GameTheme.None)
			: this()
		{
			Id = id;
			Name = name;
			Description = description;
			PrefabPath = prefabPath;
			Theme = theme;
		}

		public string Id { get; private set; }
		public string Name { get; private set; }
		public string Description { get; private set; }
		public string PrefabPath { get; private set; }
		public GameTheme Theme { get; private set; }

		/// <summary>
		/// Only Id is compared, so name, prefab, description and theme are ignored; a default
		/// CharacterDef has a null Id, so calling this on it throws NullReferenceException.
		/// </summary>
		public bool Equals(CharacterDef other)
		{
			return Id.Equals(other.Id);
		}
	}
}
