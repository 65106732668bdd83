/*
 * Checks scene start-up, the options store flow, the first tap, bubble timing, and quitting. It
 * drives the scene through the Game helpers and explicit StandIn frames, taps and timed runs.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class SceneTests
{
    [Fact]
    public void TheSceneStartsWithTheMoneyLabelAndTheFirstZoneOn()
    {
        MoveScript move = Game.Start();
        StandIn.Frame();
        Assert.Equal("$ 10000", move.money.text);
        Assert.True(FishingScene.Find("Zone1").activeSelf);
        Assert.Equal("idle", move.HOOK_STATE);
        Assert.False(move.collectCatchBar.activeSelf);
    }

    [Fact]
    public void OptionsShowsRemoveAds_TheStoreAnswersUnpaid_AnApprovedPurchaseHidesTheBanner()
    {
        Game.Start();
        GameObject removeAds = FishingScene.Find("RemoveAds");
        Game.Click("Options");
        Assert.True(removeAds.activeSelf && FishingScene.Find("RestorePurchase").activeSelf);

        // By default the store declines and restoring is unsupported. Both outcomes are read from
        // the Debug.Log output, and the remove-ads flag stays 0.
        Assert.Contains("PurchaseFailureReason: PaymentDeclined", Game.Log(() => Game.Click("RemoveAds")));
        Assert.Equal(0, PlayerPrefs.GetInt(AdsController.instance.hasPurchasedRemoveAds));
        Assert.Contains("Not supported on this platform", Game.Log(() => Game.Click("RestorePurchase")));

        // The banner is shown first so that its hiding after the approved purchase can be
        // observed.
        SDKManager.Instance.ShowBanner("0");
        UnityPurchasing.ApproveNextPurchase();
        Game.Click("RemoveAds");
        Assert.Equal(1, PlayerPrefs.GetInt(AdsController.instance.hasPurchasedRemoveAds));
        Assert.False(SDKManager.Instance.BannerShown);

        // Once the purchase is saved, reopening Options hides both store buttons.
        Game.Click("Options");
        Assert.False(removeAds.activeSelf || FishingScene.Find("RestorePurchase").activeSelf);
    }

    [Fact]
    public void TheFirstTapHidesTheLogo()
    {
        Game.Start();
        StandIn.Tap();
        StandIn.Frame();
        Assert.False(FishingScene.Find("Logo").activeSelf);
    }

    [Fact]
    public void BubblesStartAfterThreeToFiveSeconds()
    {
        Game.Start();
        ParticleSystem bubbles = FishingScene.Find("Bubbles").GetComponent<ParticleSystem>();
        // At 2.9 seconds the bubbles are not playing, and by 5.1 seconds they are, which brackets
        // the three-to-five-second start.
        StandIn.Run(2.9f);
        Assert.False(bubbles.isPlaying);
        StandIn.Run(2.2f);
        Assert.True(bubbles.isPlaying);
    }

    [Fact]
    public void QuitEndsTheLoopAndSavesTheTime()
    {
        Game.Start();
        Game.Click("Quit");
        Assert.True(StandIn.Ended);
        // Quitting must have saved a positive minute count.
        Assert.InRange(PlayerPrefs.GetInt("LastPlayedMinute"), 1, int.MaxValue);
    }
}
