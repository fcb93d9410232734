/*
 * Shows one store item's buttons and forwards their clicks to delegates set by other code. The
 * show and hide methods switch between the purchase button and the accept animation by purchase
 * state.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterStoreItemInterface : MonoBehaviour 
{
	public GameObject purchaseForCoinsButton;
	public GameObject tapAnimatedObject;
	public GameObject AcceptButtonAnimation;
	public TextMesh coinsPriceLabel;
	public AlignObjectWithTextMesh coinsPriceAlignment;
	
	public CharacterStoreItemInterfaceDelegate onPurchaseForCoinsButton;
	public CharacterStoreItemInterfaceDelegate onPlayButton;
	
	public void OnPurchaseForСoinsButton()
	{
		// With no handler assigned, a click does nothing.
		if(onPurchaseForCoinsButton != null)
		{
			onPurchaseForCoinsButton();
		}
	}
	
	public void OnPlayButton()
	{
		if(onPlayButton != null)
		{
			onPlayButton();
		}
	}

	public void PriceLabelAssign(string _price)
	{
		coinsPriceLabel.text = _price;
		// Realign after changing the text so the layout fits the new label width.
		coinsPriceAlignment.Align();
	}
	
	public void ShowPurchasedButtons()
	{
		AcceptButtonAnimation.SetActive(true);
		purchaseForCoinsButton.SetActive(false);
	}
	
	public void ShowLockedButtons()
	{
		AcceptButtonAnimation.SetActive(false);
		purchaseForCoinsButton.SetActive(true);
	}
	
	/// <summary>
	/// Hides both buttons, unlike the two methods above, which each show one of them.
	/// </summary>
	public void HideButtons()
	{
		AcceptButtonAnimation.SetActive(false);
		purchaseForCoinsButton.SetActive(false);
	}
	
	public void HideTapAnimated()
	{
		tapAnimatedObject.SetActive(false);
	}
	
	public void ShowTapAnimated()
	{
		tapAnimatedObject.SetActive(true);
	}
	
}
