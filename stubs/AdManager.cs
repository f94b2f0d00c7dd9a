// Stands in for the ad service: ads are not rebuilt. Each call prints one line of what it did.
using UnityEngine;

public class AdManager
{
    public static AdManager instance = new AdManager();

    public void loadInterstitial() => Debug.Log("Ad: interstitial loaded");

    public void showBannerAd() => Debug.Log("Ad: banner shown");

    public void showInterstitial() => Debug.Log("Ad: interstitial shown");
}
