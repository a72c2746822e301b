using UnityEngine;

/// <summary>
/// Starts an interstitial ad when a round ends. The verifiers take it from UIManager.
/// </summary>
public class AdsManager : MonoBehaviour {
    public void LoadAds () {
        ServiceManager.StartInterstitialAd();
    }
}
