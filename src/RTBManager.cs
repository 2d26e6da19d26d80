/// <summary>
/// Keeps one RTBScene per scene slot and starts a real-time bidding fetch for a slot and ad type
/// when that slot's state allows it. It also routes the scene's success events to
/// ConsoliAds.Instance.replaceAndLoadRTBAdNetworkInSceneList and its failure events to
/// UpdateSceneFaildForRTB.
/// </summary>
public class RTBManager
{

	RTBScene[] sceneList;

	public RTBManager (int size)
	{
		// The array length is fixed here, so a sceneIndex outside 0 to size-1 throws
		// IndexOutOfRangeException in LoadAdNetworkFromAPI.
		sceneList = new RTBScene[size];
		for (int i = 0; i < size; ++i) {
			sceneList [i] = new RTBScene ();
		}
	}

	public void LoadAdNetworkFromAPI(int sceneIndex, int sceneID, RequestedAdType requestedAdType, bool isFirstCall, bool userConsent)
	{
		RTBScene rtbScene = sceneList [sceneIndex];
		RequestState state = rtbScene.GetSceneState (requestedAdType);
		// Any other state sends no request, so a repeated call does not start a second fetch.
		switch (state) {
		case RequestState.Idle:
		case RequestState.Failed:
		case RequestState.Completed:
			// Every ad type other than interstitial goes to the rewarded video events. The handlers
			// stay on the scene, so they are added at its first request for this ad type alone.
			if (requestedAdType == RequestedAdType.InterstitialAd) {
				rtbScene.getRTBAdNetwork (sceneIndex, sceneID, requestedAdType, isFirstCall, userConsent);
				// A Failed or Completed retry reuses the handlers already attached; adding them
				// again would call ConsoliAds twice per result.
				if (state == RequestState.Idle) {
					rtbScene.onGetRTBInterstitialSuccess += (RequestedAdType adtype, int index, CAScene NewScene, bool isFirstCallFromAPI) => {
						CALogManager.Instance.Log("RTBNetworkResponseInterface OnFetchCompletedWithNewScene");
						ConsoliAds.Instance.replaceAndLoadRTBAdNetworkInSceneList(adtype, index, NewScene, isFirstCallFromAPI);
					};
					rtbScene.onGetRTBInterstitialFail += ConsoliAds.Instance.UpdateSceneFaildForRTB;
				}
			} else {
				rtbScene.getRTBAdNetwork (sceneIndex, sceneID, requestedAdType, isFirstCall, userConsent);
				if (state == RequestState.Idle) {
					rtbScene.onGetRTBRewardedVideoSuccess += (RequestedAdType adtype, int index, CAScene NewScene, bool isFirstCallFromAPI) => {
						CALogManager.Instance.Log("RTBNetworkResponseInterface OnFetchCompletedWithNewScene");
						ConsoliAds.Instance.replaceAndLoadRTBAdNetworkInSceneList(adtype, index, NewScene, isFirstCallFromAPI);
					};
					rtbScene.onGetRTBRewardedVideoFail += ConsoliAds.Instance.UpdateSceneFaildForRTB;
				}
			}
			break;
		}
	}

}
