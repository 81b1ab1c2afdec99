using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Atlas;
using DiscoDave;
using FENBENOR;
using FENBENOR.IAP;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class LibraryRuleTests
{
    static T Resolve<T>() where T : class => AtlasExtensions.Resolve<T>();

    static HostSession Start()
    {
        UnityEngine.Random.InitState(1);
        return HostSession.Start(BuildConfigType.Release, Path.GetTempFileName());
    }

    /// <summary>
    /// Resetting onto a new temp prefs file gives a profile with no purchases, coins or unlocks
    /// from earlier tests.
    /// </summary>
    static PlayerProfile FreshProfile()
    {
        EngineHost.Reset(Path.GetTempFileName());
        return new PlayerProfile(GameCharacters.DiscoDave.Id);
    }

    /// <summary>
    /// A shop built outside any session, from the same pieces each time, so purchases made through
    /// it are not seen by a session's own shop.
    /// </summary>
    static Shop NewShop() => new Shop(new ShopProducts(IAPs.All), new EmptyReceiptValidator(), new AndroidPurchaseRestorer(), new ConsoleLogger());

    /// <summary>
    /// Exactly one purchase is approved and it is used at once, so the returned shop owns that
    /// product alone.
    /// </summary>
    static Shop Owning(string productId)
    {
        var shop = NewShop();
        StoreStandIn.ApproveNextPurchase();
        shop.Purchase(productId);
        return shop;
    }

    /// <summary>
    /// Tracks visibility from the stack's callbacks; Shown counts only BecameVisible calls, not the
    /// visibility a push gives.
    /// </summary>
    class FakeScreen : IScreen
    {
        public bool Visible;
        public int Shown;
        public void Init() { }
        public void AddedToStack(ScreenParams paramz) => Visible = true;
        public void RemovedFromStack() => Visible = false;
        public void BecameVisible() { Visible = true; Shown++; }
        public void BecameHidden() => Visible = false;
    }

    /// <summary>
    /// Ready decides whether an interstitial is available and Shown counts how many were shown; a
    /// rewarded video is never available.
    /// </summary>
    class FakeAds : IAds
    {
        public bool Ready = true;
        public int Shown;
        public bool HasInterstitial() => Ready;
        public void ShowInterstitial() => Shown++;
        public bool HasRewardedVideo() => false;
        public void ShowRewardedVideo(Action<float> onWatched) { }
    }

    public interface IThing { }

    public class Thing : IThing
    {
        /// <summary>
        /// A static count of constructions, so a test can tell when the container actually built a
        /// Thing.
        /// </summary>
        public static int Made;
        public Thing() { Made++; }
    }

    public class OtherThing : IThing { }

    public class Base
    {
        /// <summary>
        /// Base and Client each declare a private field named _thing, of different types; injection
        /// is expected to fill both, each from its own declared type.
        /// </summary>
        [Dependency] Thing _thing = null;
        public Thing BaseThing => _thing;
    }

    public class Client : Base
    {
        [Dependency] IThing _thing = null;
        public IThing Thing => _thing;
    }

    [Fact]
    public void OpaqueScreensHideTheScreensUnderThemUntilPopped()
    {
        var screens = new[] { new FakeScreen(), new FakeScreen(), new FakeScreen(), new FakeScreen() };
        var ids = new[] { "A", "B", "C", "D" }.Select(n => new ScreenId(n)).ToArray();
        // ScreenProperties(i % 2 == 0, …) makes A and C hide the screens beneath them, while B and
        // D let them show through.
        var stack = new ScreenStack(Enumerable.Range(0, screens.Length).Select(i => new ScreenData(ids[i], screens[i], new ScreenProperties(i % 2 == 0, false))).ToArray(), null);
        var pushed = new List<string>();
        // OnPush records the top screen after every push, repeats included; pops record nothing.
        stack.OnPush = s => pushed.Add(s.Top().Id.ToString());
        string Seen() => string.Concat(screens.Select(s => s.Visible ? "1" : "0"));

        stack.Push(ids[0]);
        stack.Push(ids[1]);
        Assert.Equal("1100", Seen());
        stack.Push(ids[2]);
        // C hides A and B beneath it.
        Assert.Equal("0010", Seen());
        stack.Push(ids[3]);
        // D does not hide C, so both stay visible.
        Assert.Equal("0011", Seen());
        stack.Pop();
        Assert.Equal("0010", Seen());
        // C stayed visible under D, so popping D does not call BecameVisible on it.
        Assert.Equal(0, screens[2].Shown);
        stack.Pop();
        Assert.Equal("1100", Seen());
        stack.Push(ids[2]);
        stack.Push(ids[3]);
        // PopUntil removes D, C and B, leaving A on top and visible alone.
        stack.PopUntil(ids[0]);
        Assert.Equal("1000", Seen());
        Assert.Equal(ids[0], stack.Top().Id);
        Assert.Equal(new[] { "A", "B", "C", "D", "C", "D" }, pushed);
    }

    [Fact]
    public void SingletonsKeepOneInstanceTransientsMakeNewOnesAndDependenciesAreFilled()
    {
        var ioc = new AtlasIoCContainer();
        var given = new Thing();
        // A registered instance is returned as it is.
        ioc.RegisterSingleton(given);
        Assert.Same(given, ioc.Resolve<Thing>());

        int made = Thing.Made;
        ioc.RegisterSingleton<IThing, Thing>();
        // A type registered as a singleton is not built at registration; the first Resolve builds
        // exactly one, and later calls return it.
        Assert.Equal(made, Thing.Made);
        var single = ioc.Resolve<IThing>();
        Assert.Equal(made + 1, Thing.Made);
        Assert.Same(single, ioc.Resolve<IThing>());

        // A keyed transient gives a new object on every Resolve; a keyed singleton gives the same
        // one every time.
        ioc.Register<IThing, OtherThing>("other");
        var other = ioc.Resolve<IThing>("other");
        Assert.IsType<OtherThing>(other);
        Assert.NotSame(other, ioc.Resolve<IThing>("other"));
        ioc.RegisterSingleton<IThing, OtherThing>("one");
        Assert.Same(ioc.Resolve<IThing>("one"), ioc.Resolve<IThing>("one"));

        ioc.Register<Client>();
        // Client is transient, but its fields are filled from the singletons: the IThing field
        // with the IThing singleton, Base's Thing field with the given instance.
        var client = ioc.Resolve<Client>();
        Assert.NotSame(client, ioc.Resolve<Client>());
        Assert.Same(single, client.Thing);
        Assert.Same(given, client.BaseThing);
        // Inject fills the fields of an object the caller already made, in the same way.
        var existing = ioc.Inject<Client>(new Client());
        Assert.Same(single, existing.Thing);
        Assert.Same(given, existing.BaseThing);
    }

    [Fact]
    public void ResolvingWhatIsNotRegisteredThrowsIoCContainerException()
    {
        var ioc = new AtlasIoCContainer();
        var error = Assert.Throws<IoCContainerException>(() => ioc.Resolve<Thing>());
        // The container wraps a dictionary lookup miss in its own exception.
        Assert.IsType<KeyNotFoundException>(error.InnerException);

        ioc.Register<IThing, Thing>("key");
        // A registration made under a key does not answer a lookup without a key.
        Assert.Throws<IoCContainerException>(() => ioc.Resolve<IThing>());
        ioc.UnRegister<IThing, Thing>("key");
        Assert.Throws<IoCContainerException>(() => ioc.Resolve<IThing>("key"));
        ioc.RegisterSingleton(new Thing());
        ioc.UnRegister<Thing>();
        Assert.Throws<IoCContainerException>(() => ioc.Resolve<Thing>());

        ioc.Register<Client>();
        // Once Thing is unregistered, Client's dependency cannot be filled, so both resolving and
        // injecting throw.
        Assert.Throws<IoCContainerException>(() => ioc.Resolve<Client>());
        Assert.Throws<IoCContainerException>(() => ioc.Inject(typeof(Client), new Client()));
    }

    [Fact]
    public void OnlyAnApprovedPurchaseIsBoughtAndUnlocksItsCharacter()
    {
        Start();
        var shop = Resolve<Shop>();
        var profile = Resolve<PlayerProfile>();
        var unlocker = Resolve<CharacterUnlocker>();
        var purchased = new List<string>();
        shop.OnProductPurchased += purchased.Add;
        int unlocked = unlocker.UnlockedCharacterCount();

        // Without approval the purchase is declined: nothing is bought, the Lion stays locked, and
        // a line containing "declined" is printed.
        shop.Purchase(IAPs.Lion.Id);
        Assert.False(profile.HasBoughtProduct(IAPs.Lion.Id));
        Assert.False(unlocker.GetCharacterUnlockDetails(GameCharacters.Lion.Id).Unlocked);
        Assert.Contains(EngineHost.Printed, line => line.Contains("declined"));

        StoreStandIn.ApproveNextPurchase();
        shop.Purchase(IAPs.Lion.Id);
        Assert.True(profile.HasBoughtProduct(IAPs.Lion.Id));
        Assert.True(shop.GetProduct(IAPs.Lion.Id).Owned);
        Assert.True(unlocker.GetCharacterUnlockDetails(GameCharacters.Lion.Id).Unlocked);

        // The Dino purchase is not approved, so it does not unlock.
        shop.Purchase(IAPs.Dino.Id);
        Assert.False(profile.HasUnlockedCharacter(GameCharacters.Dino.Id));

        StoreStandIn.ApproveNextPurchase();
        shop.Purchase(IAPs.AdRemoval.Id);
        Assert.True(profile.HasBoughtProduct(IAPs.AdRemoval.Id));
        // Only the Lion adds to the unlocked count; the OnProductPurchased event fires for the
        // approved purchases alone, in order.
        Assert.Equal(unlocked + 1, unlocker.UnlockedCharacterCount());
        Assert.Equal(new[] { IAPs.Lion.Id, IAPs.AdRemoval.Id }, purchased);
    }

    [Fact]
    public void TheLotteryCostsHundredCoinsAndDrawsEveryoneButTheHacker()
    {
        Start();
        var unlocker = Resolve<CharacterUnlocker>();
        var profile = Resolve<PlayerProfile>();
        var stats = unlocker.GetLotteryStats();
        // A fresh profile lacks coins for a draw and needs one more; after one coin is added, none
        // are needed.
        Assert.False(stats.EnoughCoinsForUnlock);
        Assert.Equal(1, stats.RequiredCoinsForNextUnlock);
        profile.AddCoins(1);
        stats = unlocker.GetLotteryStats();
        Assert.True(stats.EnoughCoinsForUnlock);
        Assert.Equal(0, stats.RequiredCoinsForNextUnlock);

        UnityEngine.Random.InitState(5);
        var owned = new HashSet<string> { GameCharacters.DiscoDave.Id };
        // Every draw leaves 0 coins, and adding 100 afterwards funds the next one. IsNew is true
        // only the first time a character is drawn, and the Hacker never comes up.
        for (int i = 0; i < 300; i++)
        {
            var draw = unlocker.LotteryUnlock();
            Assert.Equal(0, profile.Coins);
            Assert.NotEqual(GameCharacters.Hacker.Id, draw.Character.Id);
            Assert.Equal(owned.Add(draw.Character.Id), draw.IsNew);
            Assert.True(profile.HasUnlockedCharacter(draw.Character.Id));
            profile.AddCoins(100);
        }
        // After 300 draws seeded with 5, every character except the Hacker is owned, DiscoDave
        // included from the start.
        Assert.Equal(GameCharacters.All.Length - 1, owned.Count);
    }

    [Fact]
    public void TheFreeGiftIsReadyAtFirstThenAfterTheIntervalWithTensOfCoinsInRange()
    {
        Start();
        var gifter = Resolve<FreeGifter>();
        var first = gifter.GetGiftStatus();
        Assert.True(first.Available);
        // A fresh profile has its gift ready, with no time left to wait.
        Assert.True(first.UntilAvailable <= TimeSpan.Zero);

        var consumed = gifter.ConsumeFreeGift();
        Assert.True(consumed.Available);
        Assert.Equal(first.Coins, consumed.Coins);
        var after = gifter.GetGiftStatus();
        Assert.False(after.Available);
        // After consuming, the next gift is between 5 h 59 min and 6 h away, allowing for the time
        // the test itself takes.
        Assert.InRange(after.UntilAvailable, TimeSpan.FromHours(6) - TimeSpan.FromMinutes(1), TimeSpan.FromHours(6));

        // Moving the next gift one second into the past makes it available again.
        Resolve<PlayerProfile>().SetNextFreeGift(DateTime.Now.AddSeconds(-1).Ticks);
        Assert.True(gifter.GetGiftStatus().Available);

        UnityEngine.Random.InitState(2);
        var coins = Enumerable.Range(0, 60).Select(i => gifter.ConsumeFreeGift().Coins).Distinct().OrderBy(c => c);
        // With seed 2, 60 gifts give exactly the amounts 40, 50 and 60.
        Assert.Equal(new[] { 40, 50, 60 }, coins);
    }

    [Fact]
    public void AnInterstitialFollowsEverySkipsGameOversUnlessAdsAreRemoved()
    {
        var profile = FreshProfile();
        var ads = new FakeAds();
        // With an interval of 2, the first two game overs show nothing and the third shows an ad.
        var interstitials = new InterstitialAds(ads, NewShop(), profile, 2);
        int After(int gameOvers)
        {
            for (int i = 0; i < gameOvers; i++)
            {
                interstitials.GameOver();
            }
            return ads.Shown;
        }

        Assert.Equal(0, After(2));
        Assert.Equal(1, After(1));
        Assert.Equal(1, After(2));
        ads.Ready = false;
        // While no ad is ready, game overs show nothing; once one is ready again, the next game
        // over shows it.
        Assert.Equal(1, After(3));
        ads.Ready = true;
        Assert.Equal(2, After(1));

        profile.BoughtProduct(IAPs.AdRemoval.Id);
        // Once the profile records ad removal, five more game overs show nothing.
        Assert.Equal(2, After(5));

        profile = FreshProfile();
        interstitials = new InterstitialAds(ads, Owning(IAPs.AdRemoval.Id), profile, 0);
        Assert.Equal(2, After(3));
        // Here ownership comes from the shop alone, since the fresh profile never bought removal;
        // even with an interval of 0 no ad is shown.
        Assert.False(profile.HasBoughtProduct(IAPs.AdRemoval.Id));
    }

    [Fact]
    public void CoinsAreTripledOnlyWhenTheMultiplierIsBought()
    {
        var profile = FreshProfile();
        // A shop owning only ad removal leaves 7 coins at 7.
        Assert.Equal(7, CoinMultiplier.X3IfBought(profile, Owning(IAPs.AdRemoval.Id)).MultiplyCoins(7));
        profile.BoughtProduct(IAPs.CoinMultiplier.Id);
        // The multiplier is applied when the profile records it as bought, even with a new shop: 7
        // × 3 = 21.
        Assert.Equal(21, CoinMultiplier.X3IfBought(profile, NewShop()).MultiplyCoins(7));

        profile = FreshProfile();
        // With a fresh profile, a shop that owns the multiplier is enough on its own to triple the
        // coins.
        Assert.Equal(21, CoinMultiplier.X3IfBought(profile, Owning(IAPs.CoinMultiplier.Id)).MultiplyCoins(7));
    }
}
