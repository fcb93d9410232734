/*
 * Drives one coin pack entry in the sliding store. Initialize hides the description and purchase
 * button and fills in the price labels. Select grows the entry and shows both, and Deselect
 * reverses that.
 */
using UnityEngine;
using CylaLin;

public class CoinsStoreKit : MonoBehaviour, INTERFACE_SlidingStoreItem {

	public CoinPack coinpack;

	public new string name;

	public Animation animatedPopupObject;
	public Animation animatedGrowObject;

	public GameObject objOfPurchaseButton;
	public Button3D componentOfPurchaseButton;

	public TextMesh priceLabel;
	public TextMesh placeLabelPressed;

	public GameObject animatedDescriptionObject;

	private int _id;

	public void Select() {
		ShowDescription();
		Grow();
		ShowPurchaseButton();
	}

	private void ShowDescription() {
		animatedDescriptionObject.SetActive( true );
	}

	public void Deselect() {
		Shrink();
		HidePurchaseButton();
		HideDescription();
	}

	public void Initialize() {
		HideDescription();
		HidePurchaseButton();
		AssignPrice();
	}

	private void HideDescription() {
		animatedDescriptionObject.SetActive( false );
	}

	private void AssignPrice() {
		// Without a BillingManager the price labels are left unchanged.
		if ( BillingManager.instance == null ) {
			return;
		}

		string priceString = string.Empty;

		priceLabel.text = priceString;
		placeLabelPressed.text = priceString;
	}

	public void SetID( int id ) {
		_id = id;
	}

	public void OnPurchaseButton() {
		// Ignored while a purchase popup is open.
		if ( PurchasingProcessPopup.instance == null ) {
			PlayButtonSound();
			PurchaseCoinpack();
		}
	}

	private void PlayButtonSound() {
		AudioController.instance.PlayUIButtonClick();
	}

	private void PurchaseCoinpack() {
	}

	private void PurchaseInEditor() {
	}

	private void ShowPurchaseButton() {
		objOfPurchaseButton.SetActive( true );
	}

	private void HidePurchaseButton() {
		objOfPurchaseButton.SetActive( false );
	}

	private void AnimatePopup() {
		animatedPopupObject.Play("popup_long");
	}

	private void Grow() {
		animatedGrowObject.Play("120_grow");
	}

	private void Shrink() {
		animatedGrowObject.Play("120_shrink");
	}

	private void OnDrawGizmos() {
		// Draws a 3-unit cube that sits on the object's position, its centre raised by half its
		// height.
		Vector3 size = new Vector3(3.0f, 3.0f, 3.0f);
		Gizmos.DrawWireCube(transform.position + Vector3.up * size.y / 2.0f, size);
	}

}
