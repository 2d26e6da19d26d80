#:project ../src/Game.csproj
// Does the ad SDK's part for RTBManager, here on the SDK's stand-in: requests, then the bidding
// network's answers.
Console.WriteLine("-- a rewarded request for scene 0 and an interstitial one for scene 1");
var rtb = new RTBManager(2);
rtb.LoadAdNetworkFromAPI(0, 100, RequestedAdType.RewardedVideo, true, true);
rtb.LoadAdNetworkFromAPI(1, 101, RequestedAdType.InterstitialAd, true, true);
Console.WriteLine("-- scene 0 again while its request runs: none starts");
rtb.LoadAdNetworkFromAPI(0, 100, RequestedAdType.RewardedVideo, false, true);
Console.WriteLine("-- a won bid for scene 0");
RTBScene.answer(0, RequestedAdType.RewardedVideo, new CAScene("winning networks"));
Console.WriteLine("-- no bid for scene 1");
RTBScene.answer(1, RequestedAdType.InterstitialAd, null);
Console.WriteLine("-- scene 1 again after its failure: a new request starts");
rtb.LoadAdNetworkFromAPI(1, 101, RequestedAdType.InterstitialAd, false, true);
