/*
 * Creates an interstitial ad with a fixed unit id when the component wakes and starts loading it
 * right away. IsLoaded reports whether that load has finished.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class AdmobAds : MonoBehaviour
{
    private const string ID_INTERSTITIAL = "ca-app-pub-3940256099942544/1033173712";

    private InterstitialAd interstitial;

    private void Awake()
    {
        interstitial = new InterstitialAd(ID_INTERSTITIAL);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    /// <summary>
    /// Valid only after Awake, which is where interstitial is assigned.
    /// </summary>
    public bool IsLoaded()
    {
        return interstitial.IsLoaded();
    }
}
