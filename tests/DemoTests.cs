/*
 * Drives one Demo and Shop through SendMessage, as the engine and buttons would, and checks the ad
 * lines each call prints, the coin count and both dialogs' active flags. The static constructor
 * builds the scene once and keeps what Start printed. Press sets the network before each call and
 * captures the console, so each assertion sees only that call's lines.
 */
using System;
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// One scene for the whole run, as RewardBasedVideoAd.Instance is one for the process;
// each test sets the network and the ad state it needs.
public class DemoTests
{
    static readonly Shop shop = new Shop();
    static readonly Demo demo = new Demo();
    /// <summary>
    /// Start's output followed by the no-video dialog's active flag, so one pattern ending in
    /// "False" checks both the ad requests and that Start hid the dialog.
    /// </summary>
    static readonly string startLog;

    static DemoTests()
    {
        demo.CheckNoloadVideoDialog = new GameObject();
        demo.checkNetwork = new GameObject();
        shop.SendMessage("Awake");
        demo.SendMessage("Awake");
        startLog = Press("Start") + demo.CheckNoloadVideoDialog.activeSelf;
    }

    // Calls the method as the engine or a button does; returns the lines the ads printed.
    static string Press(string method, bool online = true)
    {
        Application.internetReachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        StringWriter output = new StringWriter();
        // Console.SetOut swaps the writer for the whole process; the next Press replaces it again.
        Console.SetOut(output);
        demo.SendMessage(method);
        return output.ToString();
    }

    [Fact]
    public void StartUpKeepsFirstDemoRequestsAdsAndHides()
    {
        new Demo().SendMessage("Awake");
        Assert.Same(demo, Demo._instance);
        Assert.Matches("BANNER.*loaded\n.*INTERSTITIAL.*loaded\n.*REWARDED.*loaded\n.*BANNER.*hidden\nFalse$", startLog);
    }

    [Fact]
    public void BannerShowsHidesAndIsReplacedWhenClosed()
    {
        Assert.Matches("BANNER.*shown", Press("showBanner"));
        Assert.Matches("BANNER.*hidden", Press("hideBanner"));
        FieldInfo bannerview = typeof(Demo).GetField("bannerview", BindingFlags.NonPublic | BindingFlags.Instance);
        // Close on the stub does not change loaded, so a false old view and a loaded field value
        // show the close handler destroyed it and stored a new banner.
        Ad closed = (Ad)bannerview.GetValue(demo);
        closed.Close();
        Assert.False(closed.IsLoaded());
        Assert.True(((Ad)bannerview.GetValue(demo)).IsLoaded());
    }

    [Fact]
    public void InterstitialShowsWhenLoadedAndIsRequestedAgain()
    {
        // Requests ads online first, so an interstitial is loaded whatever earlier tests left.
        Press("InternetStatusRequestBannerAndBigbanner");
        Assert.Matches("INTERSTITIAL.*shown\n.*closed\n.*destroyed\n.*loaded", Press("showIntertitial"));
        // Offline, the request after this show fails, so the next online call finds nothing loaded
        // and prints nothing.
        Press("showIntertitial", false);
        Assert.Equal("", Press("showIntertitial"));
    }

    [Fact]
    public void RewardedVideoGrantsOneRewardAndLoadsTheNext()
    {
        Press("DisableCheckInternetDialog");
        // Coins carry over between tests, so the target is one reward on top of now, e.g. 200 plus
        // 100 gives 300.
        int coins = shop.coins + shop.videoReward;
        demo.CheckNoloadVideoDialog.SetActive(true);
        // Played raises OnAdRewarded before Close, and ": loaded" rules out "not loaded" for the
        // video requested after closing.
        Assert.Matches("closed\n.*REWARDED.*: loaded", Press("ShowVideo00"));
        Assert.Equal(coins, shop.coins);
        Assert.False(demo.CheckNoloadVideoDialog.activeSelf);
    }

    [Fact]
    public void InternetStatusPlaysOnlineAndShowsNetworkDialogOffline()
    {
        Press("DisableCheckInternetDialog");
        int coins = shop.coins + shop.videoReward;
        Press("InternetStatus");
        // Offline the call prints nothing and adds no coins, so the total shows one reward from
        // the online call.
        Assert.Equal("", Press("InternetStatus", false));
        Assert.Equal(coins, shop.coins);
        Assert.True(demo.checkNetwork.activeSelf);
    }

    [Fact]
    public void RequestBannerAndBigbannerOnlineOrShowsNetworkDialog()
    {
        Assert.Matches("BANNER.*destroyed\n.*INTERSTITIAL.*destroyed\n.*BANNER.*loaded\n.*INTERSTITIAL.*loaded", Press("InternetStatusRequestBannerAndBigbanner"));
        // Cleared first, so the check below passes only if the offline call turns it on.
        demo.checkNetwork.SetActive(false);
        Assert.Equal("", Press("InternetStatusRequestBannerAndBigbanner", false));
        Assert.True(demo.checkNetwork.activeSelf);
    }

    [Fact]
    public void NoVideoDialogShowsEveryFrameUntilDisabled()
    {
        Press("DisableCheckInternetDialog", false);
        Press("ShowVideo00");
        for (int frame = 0; frame < 2; frame++)
        {
            // Turned off before each frame, so a true flag proves that Update set it again.
            demo.CheckNoloadVideoDialog.SetActive(false);
            Press("Update");
            Assert.True(demo.CheckNoloadVideoDialog.activeSelf);
        }
        Press("DisableNetWorkDialog");
        Press("Update");
        Assert.False(demo.CheckNoloadVideoDialog.activeSelf);
    }

    [Fact]
    public void DisableCheckInternetDialogHidesItAndRequestsVideo()
    {
        Press("InternetStatus", false);
        // Offline the request is still made and the stub logs it as not loaded.
        Assert.Matches("REWARDED.*not loaded", Press("DisableCheckInternetDialog", false));
        Assert.False(demo.checkNetwork.activeSelf);
        Assert.Matches("REWARDED.*: loaded", Press("DisableCheckInternetDialog"));
    }
}
