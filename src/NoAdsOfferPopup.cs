/*
 * No-ads purchase popup kept as a single instance: a second copy destroys itself at once in Awake.
 * Start plays its sound. The purchase button starts one BillingManager purchase and swaps the
 * price label for a spinner, while cancel or Escape plays the close animation. Both ways out end
 * in Destroying_Coroutine: it waits 0.5 s after a close or 1.8 s after ClosePurchased, invokes the
 * OnDestroy delegate, then destroys the object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using CylaLin;

public class NoAdsOfferPopup : MonoBehaviour
{
	public Text priceLabel;
	public static NoAdsOfferPopup instance;
	public Animator noadsAnimatorComponent;
	public GameObject spinner;
	public Animation buttonAnimation;
	/// <summary>
	/// Cleared on the first accepted press and never set back here, so later presses do not start a
	/// second purchase.
	/// </summary>
	private bool _isPurchaseButtonEnabled = true;
	private NoAdsOfferDelegate onDestroy;
	private bool shouldNotifyAdsManagerOnClosed = true;
	public NoAdsOfferDelegate OnDestroy
	{
		get
		{
			return this.onDestroy;
		}
		set
		{
			this.onDestroy = value;
		}
	}

	public bool ShouldNotifyAdsManagerOnClosed
	{
		get
		{
			return this.shouldNotifyAdsManagerOnClosed;
		}
		set
		{
			this.shouldNotifyAdsManagerOnClosed = value;
		}
	}

	private void Awake()
	{
		this.Singleton();
	}

	private void Singleton()
	{
		if (NoAdsOfferPopup.instance == null)
		{
			NoAdsOfferPopup.instance = this;
		}
		else
		{
			UnityEngine.Object.DestroyImmediate(base.gameObject);
		}
	}

	private void Start()
	{
		this.AssignPrice();
		this.PlayPopupSound();
	}

	private void AssignPrice()
	{
		if (BillingManager.instance != null)
		{
			priceLabel.text = "NO CONNECTION!";
		}
	}

	private void PlayPopupSound()
	{
		if (AudioController.instance != null)
		{
			AudioController.instance.PlayNoAdsPopup();
		}
	}

	/// <summary>
	/// Requires a BillingManager; without one the press is ignored and the button stays enabled.
	/// </summary>
	public void OnPurchaseButton()
	{
		if (this._isPurchaseButtonEnabled && BillingManager.instance != null)
		{
			this._isPurchaseButtonEnabled = false;
			BillingManager.instance.PurchaseNoAds();
			this.HideButtonLabel();
			this.ShowSpinner();
			this.StopButtonAnimation();
			this.PlayButtonSound();
		}
	}

	private void HideButtonLabel()
	{
		priceLabel.gameObject.SetActive(value: false);
	}

	private void ShowSpinner()
	{
		spinner.SetActive(value: true);
	}

	private void StopButtonAnimation()
	{
		buttonAnimation.Stop();
	}

	/// <summary>
	/// Public entry for a completed purchase; the 1.8 s wait leaves time for the "purchased"
	/// trigger's animation before the delegate runs and the object is destroyed.
	/// </summary>
	public void ClosePurchased()
	{
		this.PlayPurchasingAnimation();
		base.StartCoroutine(this.Destroying_Coroutine(1.8f));
	}

	private void PlayPurchasingAnimation()
	{
		this.PlayPurchasingSound();
		noadsAnimatorComponent.SetTrigger("purchased");
	}

	private void PlayPurchasingSound()
	{
		if (AudioController.instance != null)
		{
			AudioController.instance.PlayCashPurchasingSuccess();
		}
	}

	public void OnCancelButton()
	{
		this.Close();
	}

	private void PlaySpecialOfferAnimation()
	{
		noadsAnimatorComponent.SetTrigger("special");
		this.PlayOfferOneSound();
	}

	private void PlaySuperSpecialOfferAnimation()
	{
		noadsAnimatorComponent.SetTrigger("superspecial");
		this.PlayOfferTwoSound();
	}

	private void PlayOfferOneSound()
	{
		if (AudioController.instance != null)
		{
			AudioController.instance.PlayNoAdsOfferOne();
		}
	}

	private void PlayOfferTwoSound()
	{
		if (AudioController.instance != null)
		{
			AudioController.instance.PlayNoAdsOfferTwo();
		}
	}

	private void PlayButtonSound()
	{
		if (AudioController.instance != null)
		{
			AudioController.instance.PlayUIButtonClick();
		}
	}

	private void PlayTransitionOutSound()
	{
		if (AudioController.instance != null)
		{
			AudioController.instance.PlayGameplayReplayWhoosh();
		}
	}

	private void Close()
	{
		this.PlayTransitionOutSound();
		this.PlayButtonSound();
		this.PlayHidingAnimation();
		base.StartCoroutine(this.Destroying_Coroutine(0.5f));
	}

	private void PlayHidingAnimation()
	{
		noadsAnimatorComponent.SetTrigger("close");
	}

	/// <summary>
	/// The delegate runs before Destroy, so a listener still sees this popup alive. WaitForSeconds
	/// uses scaled time, so the wait stalls while Time.timeScale is 0.
	/// </summary>
	private IEnumerator Destroying_Coroutine(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		this.CallOnDestroyingDelegate();
		UnityEngine.Object.Destroy(base.gameObject);
		yield return null;
	}

	private void CallOnDestroyingDelegate()
	{
		if (this.onDestroy != null)
		{
			this.onDestroy();
		}
	}

	private void Update()
	{
		this.CloseByEscape();
	}

	/// <summary>
	/// Every Escape press is handled exactly like the cancel button.
	/// </summary>
	private void CloseByEscape()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.OnCancelButton();
		}
	}
}
