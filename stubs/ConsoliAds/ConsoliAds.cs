// Stand-in for the ConsoliAds ad SDK, an ad service that can't be had or run here: no network,
// and no ad is ever shown. Only the members that the scripts call, and RTBScene.answer, through
// which the caller plays the bidding network's answer.
using System;
using System.Collections.Generic;

public enum RequestedAdType { InterstitialAd, RewardedVideo }

public enum RequestState { Idle, Requesting, Completed, Failed }

/// <summary>A scene of ad networks, as a won bid returns it.</summary>
public class CAScene
{
    public string name;

    public CAScene(string name) { this.name = name; }

    public override string ToString() { return name; }
}

public class CALogManager
{
    public static readonly CALogManager Instance = new CALogManager();

    public void Log(string message) { Console.WriteLine(message); }
}

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    /// <summary>No video plays here, so a shown rewarded ad counts as watched to its end.</summary>
    public static event Action onRewardedVideoAdCompletedEvent;

    /// <summary>The scene at each index of the SDK's scene list, by ad type.</summary>
    public readonly Dictionary<(RequestedAdType, int), CAScene> sceneList = new Dictionary<(RequestedAdType, int), CAScene>();

    /// <summary>By ad type and scene index: true, an ad is loaded; false, its load failed.</summary>
    public readonly Dictionary<(RequestedAdType, int), bool> loaded = new Dictionary<(RequestedAdType, int), bool>();

    bool initialized;

    public void initialize(bool userConsent)
    {
        initialized = true;
        CALogManager.Instance.Log("ConsoliAds initialized, user consent: " + userConsent);
    }

    public void LoadRewarded(int sceneIndex)
    {
        if (!initialized)
            return;
        loaded[(RequestedAdType.RewardedVideo, sceneIndex)] = true;
        CALogManager.Instance.Log("Rewarded video loaded for scene " + sceneIndex);
    }

    public void ShowRewardedVideo(int sceneIndex)
    {
        if (!initialized)
            return;
        if (!loaded.Remove((RequestedAdType.RewardedVideo, sceneIndex), out bool ready) || !ready)
        {
            CALogManager.Instance.Log("No rewarded video loaded for scene " + sceneIndex);
            return;
        }
        CALogManager.Instance.Log("Rewarded video shown for scene " + sceneIndex);
        onRewardedVideoAdCompletedEvent?.Invoke();
    }

    public void replaceAndLoadRTBAdNetworkInSceneList(RequestedAdType adType, int index, CAScene newScene, bool isFirstCall)
    {
        sceneList[(adType, index)] = newScene;
        loaded[(adType, index)] = true;
        CALogManager.Instance.Log(adType + " scene " + index + " replaced by " + newScene + " and loaded (first call: " + isFirstCall + ")");
    }

    public void UpdateSceneFaildForRTB(RequestedAdType adType, int index, bool isFirstCall)
    {
        loaded[(adType, index)] = false;
        CALogManager.Instance.Log(adType + " scene " + index + " failed: no bid (first call: " + isFirstCall + ")");
    }
}

/// <summary>
/// A scene's real-time bidding requests, one state for each ad type. The answer comes later, as
/// from the network, through answer.
/// </summary>
public class RTBScene
{
    static readonly Dictionary<(int, RequestedAdType), (RTBScene, bool)> requests = new Dictionary<(int, RequestedAdType), (RTBScene, bool)>();

    readonly Dictionary<RequestedAdType, RequestState> states = new Dictionary<RequestedAdType, RequestState>();

    public event Action<RequestedAdType, int, CAScene, bool> onGetRTBInterstitialSuccess;
    public event Action<RequestedAdType, int, CAScene, bool> onGetRTBRewardedVideoSuccess;
    public event Action<RequestedAdType, int, bool> onGetRTBInterstitialFail;
    public event Action<RequestedAdType, int, bool> onGetRTBRewardedVideoFail;

    public RequestState GetSceneState(RequestedAdType adType)
    {
        return states.GetValueOrDefault(adType, RequestState.Idle);
    }

    public void getRTBAdNetwork(int sceneIndex, int sceneID, RequestedAdType adType, bool isFirstCall, bool userConsent)
    {
        states[adType] = RequestState.Requesting;
        requests[(sceneIndex, adType)] = (this, isFirstCall);
        CALogManager.Instance.Log("RTB bid request: scene " + sceneIndex + " (ID " + sceneID + "), " + adType + ", user consent: " + userConsent);
    }

    /// <summary>
    /// The bidding network's answer to the running request of the scene at sceneIndex for that ad
    /// type: the winning scene, or null for no bid.
    /// </summary>
    public static void answer(int sceneIndex, RequestedAdType adType, CAScene winner)
    {
        (RTBScene scene, bool isFirstCall) = requests[(sceneIndex, adType)];
        requests.Remove((sceneIndex, adType));
        scene.states[adType] = winner != null ? RequestState.Completed : RequestState.Failed;
        bool interstitial = adType == RequestedAdType.InterstitialAd;
        if (winner != null)
            (interstitial ? scene.onGetRTBInterstitialSuccess : scene.onGetRTBRewardedVideoSuccess)?.Invoke(adType, sceneIndex, winner, isFirstCall);
        else
            (interstitial ? scene.onGetRTBInterstitialFail : scene.onGetRTBRewardedVideoFail)?.Invoke(adType, sceneIndex, isFirstCall);
    }
}
