/*
 * Static catalog of store products, each a non-consumable ShopProductDef with a short internal Id
 * and one id for each of the two app stores. All gathers every entry except Empty into one array,
 * and None is its zero-length counterpart. The character screen passes product Id strings to
 * Shop.Purchase and gets an id string back in OnProductPurchased, so the Id, not the field name,
 * is the key that ties a store purchase to an unlock.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using FENBENOR.IAP;

namespace DiscoDave
{
	public static class IAPs
	{
		/// <summary>
		/// Placeholder with every id blank. It is left out of All, so loops over All never reach
		/// it.
		/// </summary>
		public static ShopProductDef Empty =
			new ShopProductDef
			{
				Id = string.Empty,
				AppleId = string.Empty,
				GoogleId = string.Empty,
				Type = ProductType.NonConsumable
			};

		/// <summary>
		/// NonConsumable in Unity Purchasing means the product is bought once and then stays owned,
		/// rather than being used up and bought again.
		/// </summary>
		public static ShopProductDef AdRemoval =
			new ShopProductDef
			{
				Id = "adremoval",
				AppleId = "com.seldetra.discodave.adremoval",
				GoogleId = "com.seldetra.discodave.adremoval",
				Type = ProductType.NonConsumable
			};

		/// <summary>
		/// Same shape as AdRemoval. Its short Id is also the last segment of both store ids.
		/// </summary>
		public static ShopProductDef CoinMultiplier =
			new ShopProductDef
			{
				Id = "coinmultiplier",
				AppleId = "com.seldetra.discodave.coinmultiplier",
				GoogleId = "com.seldetra.discodave.coinmultiplier",
				Type = ProductType.NonConsumable
			};

		/// <summary>
		/// From here on, each def follows one pattern: a lowercase short Id, identical store ids
		/// ending in that Id, and the non-consumable type.
		/// </summary>
		public static ShopProductDef AmazonWarrior =
			new ShopProductDef
			{
				Id = "amazonwarrior",
				AppleId = "com.seldetra.discodave.amazonwarrior",
				GoogleId = "com.seldetra.discodave.amazonwarrior",
				Type = ProductType.NonConsumable
			};

		public static ShopProductDef Cleopatria =
			new ShopProductDef
			{
				Id = "cleopatria",
				AppleId = "com.seldetra.discodave.cleopatria",
				GoogleId = "com.seldetra.discodave.cleopatria",
				Type = ProductType.NonConsumable
			};
			
		public static ShopProductDef CopterGupta = 
			new ShopProductDef
			{
				Id = "coptergupta",
				AppleId = "com.seldetra.discodave.coptergupta",
				GoogleId = "com.seldetra.discodave.coptergupta",
				Type = ProductType.NonConsumable
			};

		public static ShopProductDef Dafin = 
			new ShopProductDef
			{
				Id = "dafin",
				AppleId = "com.seldetra.discodave.dafin",
				GoogleId = "com.seldetra.discodave.dafin",
				Type = ProductType.NonConsumable
			};

		public static ShopProductDef Dino = 
			new ShopProductDef
			{
				Id = "dino",
				AppleId = "com.seldetra.discodave.dino",
				GoogleId = "com.seldetra.discodave.dino",
				Type = ProductType.NonConsumable
			};

		public static ShopProductDef Flamingo = 
			new ShopProductDef
			{
				Id = "flamingo",
				AppleId = "com.seldetra.discodave.flamingo",
				GoogleId = "com.seldetra.discodave.flamingo",
				Type = ProductType.NonConsumable
			};

		public static ShopProductDef FunkyFrank = 
			new ShopProductDef
			{
				Id = "funkyfrank",
				AppleId = "com.seldetra.discodave.funkyfrank",
				GoogleId = "com.seldetra.discodave.funkyfrank",
				Type = ProductType.NonConsumable
			};

		public static ShopProductDef Lion = 
			new ShopProductDef
			{
				Id = "lion",
				AppleId = "com.seldetra.discodave.lion",
				GoogleId = "com.seldetra.discodave.lion",
				Type = ProductType.NonConsumable
			};

		public static ShopProductDef MercurialFreddie = 
			new ShopProductDef
			{
				Id = "mercurialfreddie",
				AppleId = "com.seldetra.discodave.mercurialfreddie",
				GoogleId = "com.seldetra.discodave.mercurialfreddie",
				Type = ProductType.NonConsumable
			};

		public static ShopProductDef Penguin = 
			new ShopProductDef
			{
				Id = "penguin",
				AppleId = "com.seldetra.discodave.penguin",
				GoogleId = "com.seldetra.discodave.penguin",
				Type = ProductType.NonConsumable
			};

		public static ShopProductDef Picard = 
			new ShopProductDef
			{
				Id = "picard",
				AppleId = "com.seldetra.discodave.picard",
				GoogleId = "com.seldetra.discodave.picard",
				Type = ProductType.NonConsumable
			};

		public static ShopProductDef ProperLady = 
			new ShopProductDef
			{
				Id = "properlady",
				AppleId = "com.seldetra.discodave.properlady",
				GoogleId = "com.seldetra.discodave.properlady",
				Type = ProductType.NonConsumable
			};

		public static ShopProductDef PunkRockPenny = 
			new ShopProductDef
			{
				Id = "punkrockpenny",
				AppleId = "com.seldetra.discodave.punkrockpenny",
				GoogleId = "com.seldetra.discodave.punkrockpenny",
				Type = ProductType.NonConsumable
			};

		public static ShopProductDef Skeleton = 
			new ShopProductDef
			{
				Id = "skeleton",
				AppleId = "com.seldetra.discodave.skeleton",
				GoogleId = "com.seldetra.discodave.skeleton",
				Type = ProductType.NonConsumable
			};

		public static ShopProductDef Skrixell = 
			new ShopProductDef
			{
				Id = "skrixell",
				AppleId = "com.seldetra.discodave.skrixell",
				GoogleId = "com.seldetra.discodave.skrixell",
				Type = ProductType.NonConsumable
			};

		public static ShopProductDef TechnoViking = 
			new ShopProductDef
			{
				Id = "technoviking",
				AppleId = "com.seldetra.discodave.technoviking",
				GoogleId = "com.seldetra.discodave.technoviking",
				Type = ProductType.NonConsumable
			};

		public static ShopProductDef TinaTurntable = 
			new ShopProductDef
			{
				Id = "tinaturntable",
				AppleId = "com.seldetra.discodave.tinaturntable",
				GoogleId = "com.seldetra.discodave.tinaturntable",
				Type = ProductType.NonConsumable
			};

		public static ShopProductDef UndeadPunk = 
			new ShopProductDef
			{
				Id = "undeadpunk",
				AppleId = "com.seldetra.discodave.undeadpunk",
				GoogleId = "com.seldetra.discodave.undeadpunk",
				Type = ProductType.NonConsumable
			};

		public static ShopProductDef Witch = 
			new ShopProductDef
			{
				Id = "witch",
				AppleId = "com.seldetra.discodave.witch",
				GoogleId = "com.seldetra.discodave.witch",
				Type = ProductType.NonConsumable
			};

		/// <summary>
		/// The field is named Wizzard, but its Id and store ids use wonkywizzard, so lookups by Id
		/// need that string.
		/// </summary>
		public static ShopProductDef Wizzard = 
			new ShopProductDef
			{
				Id = "wonkywizzard",
				AppleId = "com.seldetra.discodave.wonkywizzard",
				GoogleId = "com.seldetra.discodave.wonkywizzard",
				Type = ProductType.NonConsumable
			};

		/// <summary>
		/// Only the layout changes here, with the initializer starting on the declaring line; the
		/// values follow the same pattern as above.
		/// </summary>
		public static ShopProductDef FootballPlayer = new ShopProductDef
		{
			Id = "footballplayer",
			AppleId = "com.seldetra.discodave.footballplayer",
			GoogleId = "com.seldetra.discodave.footballplayer",
			Type = ProductType.NonConsumable
		};

		public static ShopProductDef NimbleNinja = new ShopProductDef
		{
			Id = "nimbleninja",
			AppleId = "com.seldetra.discodave.nimbleninja",
			GoogleId = "com.seldetra.discodave.nimbleninja",
			Type = ProductType.NonConsumable
		};

		public static ShopProductDef PolkaPolly = new ShopProductDef
		{
			Id = "polkapolly",
			AppleId = "com.seldetra.discodave.polkapolly",
			GoogleId = "com.seldetra.discodave.polkapolly",
			Type = ProductType.NonConsumable
		};

		/// <summary>
		/// Declared before DarrelBarrel, but All lists the two the other way round, so All's order
		/// does not follow declaration order.
		/// </summary>
		public static ShopProductDef IanTavoltra = new ShopProductDef
		{
			Id = "iantavoltra",
			AppleId = "com.seldetra.discodave.iantavoltra",
			GoogleId = "com.seldetra.discodave.iantavoltra",
			Type = ProductType.NonConsumable
		};

		public static ShopProductDef DarrelBarrel = new ShopProductDef
		{
			Id = "darrelbarrel",
			AppleId = "com.seldetra.discodave.darrelbarrel",
			GoogleId = "com.seldetra.discodave.darrelbarrel",
			Type = ProductType.NonConsumable
		};

		public static ShopProductDef SoldierMan = new ShopProductDef
		{
			Id = "soldierman",
			AppleId = "com.seldetra.discodave.soldierman",
			GoogleId = "com.seldetra.discodave.soldierman",
			Type = ProductType.NonConsumable
		};

		public static ShopProductDef PartyPirate = new ShopProductDef
		{
			Id = "partypirate",
			AppleId = "com.seldetra.discodave.partypirate",
			GoogleId = "com.seldetra.discodave.partypirate",
			Type = ProductType.NonConsumable
		};

		public static ShopProductDef RoyalGuard = new ShopProductDef
		{
			Id = "royalguard",
			AppleId = "com.seldetra.discodave.royalguard",
			GoogleId = "com.seldetra.discodave.royalguard",
			Type = ProductType.NonConsumable
		};

		public static ShopProductDef Drak = new ShopProductDef
		{
			Id = "drak",
			AppleId = "com.seldetra.discodave.drak",
			GoogleId = "com.seldetra.discodave.drak",
			Type = ProductType.NonConsumable
		};

		public static ShopProductDef Ghost = new ShopProductDef
		{
			Id = "ghost",
			AppleId = "com.seldetra.discodave.ghost",
			GoogleId = "com.seldetra.discodave.ghost",
			Type = ProductType.NonConsumable
		};

		public static ShopProductDef HeadlessHarry = new ShopProductDef
		{
			Id = "headlessharry",
			AppleId = "com.seldetra.discodave.headlessharry",
			GoogleId = "com.seldetra.discodave.headlessharry",
			Type = ProductType.NonConsumable
		};

		public static ShopProductDef JerryMachete = new ShopProductDef
		{
			Id = "jerrymachete",
			AppleId = "com.seldetra.discodave.jerrymachete",
			GoogleId = "com.seldetra.discodave.jerrymachete",
			Type = ProductType.NonConsumable
		};

		/// <summary>
		/// Holds 34 defs, every one declared above except Empty, in the order written. Nothing here
		/// is keyed by Id, so finding a product by Id means searching this array.
		/// </summary>
		public static ShopProductDef[] All = new ShopProductDef[] {
          AdRemoval,
          CoinMultiplier,
          AmazonWarrior,
          Cleopatria,
          CopterGupta,
          Dafin,
          Dino,
          Flamingo,
          FunkyFrank,
          Lion,
          MercurialFreddie,
          Penguin,
          Picard,
          ProperLady,
          PunkRockPenny,
          Skeleton,
          Skrixell,
          TechnoViking,
          TinaTurntable,
          UndeadPunk,
          Witch,
          Wizzard,
          FootballPlayer,
          NimbleNinja,
          PolkaPolly,
          DarrelBarrel,
          IanTavoltra,
		  SoldierMan,
		  PartyPirate,
		  RoyalGuard,
		  Drak,
		  Ghost,
		  HeadlessHarry,
		  JerryMachete
        };

        /// <summary>
        /// An empty array rather than null, so callers can loop over it with no null check.
        /// </summary>
        public static ShopProductDef[] None = new ShopProductDef[] { };
	}
}
