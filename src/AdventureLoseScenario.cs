/*
 * Decides what follows a lost level. When a rewarded video is ready, Start offers a revive past
 * 80% progress, otherwise a skip offer when metrics say it is due, otherwise a revive past 50%
 * when that is due. Each offer is spawned after 0.8 s. With no offer, or when an offer's close
 * callback fires, an interstitial is shown if its interval is reached and one is loaded; otherwise
 * the lose menu follows. The menu adds a cross-promo thumbnail or a coins-video button only if no
 * interstitial was shown, then spawns the navigation menu in game-over mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdventureLoseScenario : MonoBehaviour
{
	public GameObject rewardedVideoCoinsButton;

	public GameObject skipLevelOffer;

	public GameObject reviveOffer;

	public GameObject socialButtons;

	/// <summary>
	/// Set only just before the interstitial is shown and never cleared here, so the menu that
	/// follows skips the extra promo.
	/// </summary>
	private bool wasInterstitialShown;

	// -------------------------------------------
	private void Start ()
	{
		if (IsVideoLoaded ()) {
			// The order matters: a progress of 0.9 passes both the 0.8 and 0.5 checks, so it gets
			// a revive without consulting the skip or revive timing.
			if (IsPlayerAlmostFinished ()) {
				ReviveOffer ();
				return;
			}

			if (IsItTimeForSkipOffer ()) {
				SkipLevelOffer ();
				return;
			}

			if (IsPlayerPassedTooMuch () && IsItTimeForRevive ()) {
				ReviveOffer ();
				return;
			}
		}

		// Reached when no offer was chosen; an interstitial, when due, comes before the lose menu.
		InterstitialAndMenu ();
	}

	private void InterstitialAndMenu ()
	{
		if (IsAdsIntervalReached () && IsInterstitialLoaded ()) {
			ShowInterstitial ();
		} else {
			ShowMenu ();
		}
	}

	private void ShowMenu ()
	{
		StartCoroutine (CoroutineShowDelayedLoseMenu ());
	}

	public void OnInterstitialClosed ()
	{
		ShowMenu ();
	}

	public void OnSkipOfferClosed ()
	{
		InterstitialAndMenu ();
	}

	public void OnReviveOfferClosed ()
	{
		InterstitialAndMenu ();
	}

	// -------------------------------------------
	private bool IsVideoLoaded ()
	{
		return AdsManager.instance.IsRewardedVideoLoaded ();
	}

	private bool IsInterstitialLoaded ()
	{
		return AdsManager.instance.IsInterstitialLoaded ();
	}

	private bool IsItTimeForSkipOffer ()
	{
		return MonetizationMetrics.instance.IsItTimeForSkipOffer ();
	}

	private bool IsItTimeForRevive ()
	{
		return MonetizationMetrics.instance.IsItTimeForRevive ();
	}
		
	// -------------------------------------------
	private void SkipLevelOffer ()
	{
		StartCoroutine (SkipLevelOfferDelayed ());
	}

	private IEnumerator SkipLevelOfferDelayed ()
	{
		yield return new WaitForSeconds (0.8f);
		Instantiate (skipLevelOffer);
		yield return null;
	}

	private bool IsPlayerPassedTooMuch ()
	{
		// The comparison is strict, so a progress of exactly 0.5 does not count.
		if (MonetizationMetrics.instance.GetLevelProgress () > 0.5f) {
			return true;
		} else {
			return false;
		}
	}

	private bool IsPlayerAlmostFinished ()
	{
		if (MonetizationMetrics.instance.GetLevelProgress () > 0.8f) {
			return true;
		} else {
			return false;
		}
	}

	private void ReviveOffer ()
	{
		StartCoroutine (ReviveOfferDelayed ());
	}

	private IEnumerator ReviveOfferDelayed ()
	{
		yield return new WaitForSeconds (0.8f);
		Instantiate (reviveOffer);
		yield return null;
	}

	private bool IsAdsIntervalReached ()
	{
		return MonetizationMetrics.instance.IsInterstitialIntervalReached ();
	}

	private void ShowInterstitial ()
	{
		StartCoroutine (Coroutine_ShowInterstitial ());
	}

	private IEnumerator Coroutine_ShowInterstitial ()
	{
		// The flag is set before the ad call, so the menu started by OnInterstitialClosed sees it.
		yield return new WaitForSeconds (1f);
		wasInterstitialShown = true;
		AdsManager.instance.ShowInterstitial ();
		yield return null;
	}

	// -------------------------------------------
	private void ShowCrossPromoThumbnail ()
	{
		// Places the thumbnail at 60% of the screen width and height, e.g. (1152, 648) on a
		// 1920x1080 screen.
		float x = Screen.width * 0.6f;
		float y = Screen.height * 0.6f;

		UITelbetorSquareManager.instance.ShowSquare (new Vector2 (x, y));
	}

	private IEnumerator CoroutineShowDelayedLoseMenu ()
	{
		// The cross-promo path reaches the menu after 0.1 + 0.3 + 0.3 = 0.7 s, the video-button
		// path after 0.6 s, and otherwise after 0.4 s.
		yield return new WaitForSeconds (0.1f);

		if (!wasInterstitialShown) {
			if (IsItTimeForCrossPromo ()) {
				yield return new WaitForSeconds (0.3f);
				ShowCrossPromoThumbnail ();
			} else if (IsItTimeForRewardedVideo ()) {
				yield return new WaitForSeconds (0.2f);
				ShowRewardedVideoForCoinsButton ();
			}		
		}

		yield return new WaitForSeconds (0.3f);
		Modules.instance.InstantiateAdventureNavigationMenu ().ModifyMenuForGameOver ();
	}

	private bool IsItTimeForCrossPromo ()
	{
		return MonetizationMetrics.instance.IsItTimeForCrossPromo ();
	}

	private bool IsItTimeForRewardedVideo ()
	{
		// Needs both a loaded video and the metrics' timing to agree.
		return IsVideoLoaded () && MonetizationMetrics.instance.IsItTimeForRewardedVideo ();
	}

	private void ShowRewardedVideoForCoinsButton ()
	{
		Instantiate (rewardedVideoCoinsButton);
	}

	// -------------------------------------------
	private void SpawnSocialButtons ()
	{
		Transform parent = GameplayHUDCanvas.instance.rightMiddlePoint;
		Instantiate (socialButtons, parent);
	}
}
