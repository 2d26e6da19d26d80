using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The ad SDK's calls to RTBManager, then the bidding network's answers.</summary>
public class RTBManagerTests
{
    readonly StringWriter output = new StringWriter();
    readonly RTBManager rtb = new RTBManager(2);

    public RTBManagerTests() { Console.SetOut(output); }

    /// <summary>
    /// Counts literal occurrences; Regex.Escape keeps dots and parentheses from acting as patterns.
    /// </summary>
    int Count(string line) { return Regex.Matches(output.ToString(), Regex.Escape(line)).Count; }

    [Fact]
    public void WonBidReachesTheSdkAndNoRequestStartsWhileOneRuns()
    {
        rtb.LoadAdNetworkFromAPI(0, 7, RequestedAdType.RewardedVideo, true, true);
        // This call comes while the first request is still running, so it is expected to start
        // none and the count stays 1.
        rtb.LoadAdNetworkFromAPI(0, 7, RequestedAdType.RewardedVideo, false, true);
        Assert.Equal(1, Count("RTB bid request: scene 0"));
        var winner = new CAScene("winner");
        RTBScene.answer(0, RequestedAdType.RewardedVideo, winner);
        Assert.Same(winner, ConsoliAds.Instance.sceneList[(RequestedAdType.RewardedVideo, 0)]);
        Assert.True(ConsoliAds.Instance.loaded[(RequestedAdType.RewardedVideo, 0)]);
        Assert.Equal(1, Count("replaced by winner"));
        // Once the first request has been answered, a new request is expected to start.
        rtb.LoadAdNetworkFromAPI(0, 7, RequestedAdType.RewardedVideo, false, true);
        Assert.Equal(2, Count("RTB bid request: scene 0"));
        RTBScene.answer(0, RequestedAdType.RewardedVideo, new CAScene("second winner"));
        Assert.Equal(1, Count("replaced by second winner"));
    }

    [Fact]
    public void InterstitialWithNoBidIsMarkedFailedAndMayBeRequestedAgain()
    {
        rtb.LoadAdNetworkFromAPI(1, 8, RequestedAdType.InterstitialAd, true, false);
        RTBScene.answer(1, RequestedAdType.InterstitialAd, null);
        Assert.False(ConsoliAds.Instance.loaded[(RequestedAdType.InterstitialAd, 1)]);
        Assert.Equal(1, Count("InterstitialAd scene 1 failed"));
        // A failed request also allows a new one to start.
        rtb.LoadAdNetworkFromAPI(1, 8, RequestedAdType.InterstitialAd, false, false);
        Assert.Equal(2, Count("RTB bid request: scene 1"));
        RTBScene.answer(1, RequestedAdType.InterstitialAd, null);
        Assert.Equal(2, Count("InterstitialAd scene 1 failed"));
    }
}
