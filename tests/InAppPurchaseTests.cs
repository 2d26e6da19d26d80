/*
 * Drives the vehicle picker through the host: each test writes its PlayerPrefs, opens the picker
 * with the menu's play press, then feeds button names as frames and checks the prefs and what the
 * objects show. The expected prices are 1200, 1800 and 2500 for vehicles 1 to 3.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InAppPurchaseTests : GameRun
{
    void StartPicker(string prefs)
    {
        // The play press asks for InAppPurchase, which the host loads at the end of that same
        // frame, so the picker has started when this returns.
        Start(prefs);
        Frames("play");
    }

    /// <summary>The vehicle shown, its price (null: not looked at) and which of Buy and Play is shown.</summary>
    void AssertShown(int vehicle, string price, bool buy)
    {
        Assert.Equal(new[] { vehicle }, Enumerable.Range(0, 4).Where(i => Find("vehicle" + i).activeSelf));
        if (price != null)
            Assert.Equal(price, Find("carprice").GetComponent<Text>().text);
        Assert.Equal(buy, Find("buy").activeSelf);
        Assert.Equal(!buy, Find("play").activeSelf);
    }

    string Score() { return Find("score").GetComponent<Text>().text; }

    [Fact]
    public void StartShowsTheSavedPointsAndTheFirstVehicle()
    {
        StartPicker("TotalScore=2000\n");
        Assert.Equal("2000", Score());
        AssertShown(0, "", false);
        Assert.False(Enabled("buycar") || Enabled("notEnoughscr"));
    }

    [Fact]
    public void BrowsingShowsPricesOfLockedVehiclesAndStopsAtBothEnds()
    {
        // car2=1 marks vehicle 2 as owned, so it is expected to show Play and no price; the extra
        // presses at either end check that browsing stops at 3 and at 0 without wrapping.
        StartPicker("car2=1\n");
        Frames("nextteam");
        AssertShown(1, "1200", true);
        Frames("nextteam");
        AssertShown(2, "", false);
        Frames("nextteam", "nextteam");
        AssertShown(3, "2500", true);
        Frames("backteam", "backteam");
        AssertShown(1, "1200", true);
        Frames("backteam", "backteam");
        AssertShown(0, "", false);
        Frames("nextteam");
        AssertShown(1, "1200", true);
    }

    [Fact]
    public void BuyingDeductsThePriceOnlyWhenThePointsCoverIt()
    {
        StartPicker("TotalScore=2000\n");
        Frames("nextteam", "bikeselect");
        Assert.True(Enabled("buycar"));
        Assert.False(Enabled("maincanvas"));
        Frames("DNTBUYCAR");
        Assert.False(Enabled("buycar"));
        Assert.True(Enabled("maincanvas"));
        Frames("bikeselect", "BUYCAR");
        // Traced: 2000 points minus vehicle 1's price of 1200 leaves the 800 saved here and shown
        // as the score.
        Assert.Equal(800, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("car1"));
        Assert.Equal("800", Score());
        AssertShown(1, "", false);

        // Vehicle 2 costs 1800, more than the 800 left, so the not-enough prompt is expected
        // instead of the buy prompt, and car2 stays 0.
        Frames("nextteam", "bikeselect");
        Assert.True(Enabled("notEnoughscr"));
        Assert.False(Enabled("buycar") || Enabled("maincanvas"));
        Frames("OK");
        Assert.False(Enabled("notEnoughscr"));
        Assert.True(Enabled("maincanvas"));
        Assert.Equal(0, PlayerPrefs.GetInt("car2"));
    }

    [Fact]
    public void RewardedAdUnlocksWithoutPointsAndNotWatchedRelocks()
    {
        StartPicker("TotalScore=100\n");
        Frames("nextteam", "nextteam", "watchVideo");
        Assert.Equal(1, PlayerPrefs.GetInt("car2"));
        Assert.Equal(100, PlayerPrefs.GetInt("TotalScore"));
        AssertShown(2, null, false);
        // The dictionary indexer throws unless a rewarded load for scene index 3 was recorded.
        Assert.True(ConsoliAds.Instance.loaded[(RequestedAdType.RewardedVideo, 3)]);
        Frames("ifVideoNotWatched");
        Assert.Equal(0, PlayerPrefs.GetInt("car2"));
        AssertShown(2, "1800", true);
    }

    [Fact]
    public void PlayLevelAsksForTheLevelsAndEscapeGoesBackToTheMenu()
    {
        StartPicker("");
        // The host builds no LevelSelection scene, so it reports that and the picker stays loaded.
        Frames("playlevel");
        Assert.Contains("Scene LevelSelection is not in this build; InAppPurchase stays.", output.ToString());
        Assert.Equal("InAppPurchase", host.sceneName);
        Frames("Escape");
        Assert.Equal("MainMenu", host.sceneName);
    }
}
