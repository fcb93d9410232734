/*
 * Each public method only writes a fixed message to the Unity log for one ad event: rewarded video
 * reward, close and load, interstitial close and load, and banner load. No state changes, so the
 * log text alone shows which calls arrived and in what order.
 */
using UnityEngine;


public class IronSourceTester : MonoBehaviour
{
    public void OnRewardedVideoReward()
    {
        Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! Reciever:On Video REWARD ********");
    }
    public void OnRewardedVideoClosed()
    {
        Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! Reciever:On Video CLOSED ********");
    }
    public void OnInterstitialClosed()
    {
        Debug.Log("****** ADSTESTOnInterstitialClosed");
    }
    public void OnRewardedVideoLoaded()
    {
        Debug.Log("****** ADSTESTOnRewardedVideoLoaded");
    }
    public void OnInterstitialLoaded()
    {
        Debug.Log("****** ADSTESTOnInterstitialLoaded");
    }
    public void OnBannerLoaded()
    {
        Debug.Log("****** ADSTESTOnBannerLoaded");
    }
}
