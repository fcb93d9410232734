/*
 * Shows the selected store character and lets the player buy or unlock it. OnItemSelected is the
 * entry point. It destroys the previous model, puts the new kit's model under chickenPivot and
 * shows the buttons for its state: greyscale with the purchase button or a follow panel when
 * locked, normal materials when owned. OnPurchaseButton spends coins, while OnSocialFollowComplete
 * unlocks for free. Both save the owned flag, blink the model, make the character the gameplay
 * avatar and raise onChickenPurchased. _currentChickenPageItem and _currentChickenModel hold the
 * current selection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CylaLin.GameEvents;
using ItemsStore.Chickens;

public class ChickenDetailsView : MonoBehaviour {

	/// <summary>
	/// Set by the first instance to wake. Later instances leave it unchanged and are not destroyed.
	/// </summary>
	private static ChickenDetailsView _instance;

	public Transform chickenPivot;

	private ChickenPageItem _currentChickenPageItem;
	private ChickenModel _currentChickenModel;

	public AlignObjectWithTextMesh priceAlignment;
	public GameObject purchaseButton;
	public GameObject followFacebookUI;
	public GameObject followInstagramUI;
	public TextMesh priceLabel;

	public GameEvent onChickenPurchased;
	public GameEvent onNotEnoughtCoins;

	/// <summary>
	/// Kept so that a new selection can stop a blink that is still running.
	/// </summary>
	private IEnumerator ienumeratorModelBlinking;

	public static ChickenDetailsView Instance {
		get {
			return _instance;
		}
	}

	private void Awake() {
		Singleton();
	}

	private void Singleton()
	{
		if (_instance == null)
		{
			_instance = this;
		}
	}

	/// <summary>
	/// Does nothing for an owned kit. Otherwise it compares the balance with the rarity price and
	/// either completes the purchase or raises onNotEnoughtCoins.
	/// </summary>
	public void OnPurchaseButton() {
		CharactersStoreKit kit = _currentChickenPageItem.GetData();

		if ( kit.IsPurchased() ) {
			return;
		}

		int price = Characters.Prices.Get( kit.characterRarity );
		// With no CoinsStorage the balance counts as 1000 and nothing is deducted, so any price up
		// to 1000 succeeds.
		int coinsOnBalance = 1000;
		if ( CoinsStorage.instance != null ) {
			coinsOnBalance = CoinsStorage.instance.GetCoins();
		}

		if ( coinsOnBalance >= price ) {

			if ( CoinsStorage.instance != null ) {
				CoinsStorage.instance.SpendCoins( price );
				CoinsStorage.instance.Save();
			}

			CharacterSerializableData data = new CharacterSerializableData() {
				_isPurchased = true
			};
			// Writes the purchased flag to the file named for this character.
			CharacterSerializableData.Save(data, Characters.Files.GetFilenameByConcreteResultType(kit.uniqCharacter) );

			_currentChickenPageItem.OnPurchased();

			ienumeratorModelBlinking = CoroutineModelPurchaseBlinking( _currentChickenModel );
			StartCoroutine( ienumeratorModelBlinking );

			AssignChickenForGameplay( kit );
			HidePurchaseButton();
			HideFollowUI();

			onChickenPurchased.OnEvent();
			return;
		}

		onNotEnoughtCoins.OnEvent();
	}

	/// <summary>
	/// Each pass toggles the material and waits 0.07 s. Eight passes go highlight, default,
	/// highlight and so on, about 0.56 s in all, and the model is then left on its default
	/// material.
	/// </summary>
	private IEnumerator CoroutineModelPurchaseBlinking( ChickenModel chickenModel ) {
		int count = 0;
		bool highlight = true;
		while( count < 8 ) {
			if ( chickenModel != null ) {
				if ( highlight ) {
					chickenModel.SetMaterialHighlighted();
				} else {
					chickenModel.SetMaterialDefault();
				}

				highlight = !highlight;

				++count;

				yield return new WaitForSeconds(0.07f);
			}
		}

		if (chickenModel != null ) {
			chickenModel.SetMaterialDefault();
		}

		yield return null;
	}

	/// <summary>
	/// Runs the same unlocking steps as a purchase but with no price check and no coin spend. It
	/// does nothing if the character is already owned.
	/// </summary>
	private void UnlockingCharacterProcedure() {
		CharactersStoreKit kit = _currentChickenPageItem.GetData();

		if ( !kit.IsPurchased() ) {
			CharacterSerializableData data = new CharacterSerializableData() {
				_isPurchased = true
			};
			CharacterSerializableData.Save(data, Characters.Files.GetFilenameByConcreteResultType(kit.uniqCharacter) );

			_currentChickenPageItem.OnPurchased();

			ienumeratorModelBlinking = CoroutineModelPurchaseBlinking( _currentChickenModel );
			StartCoroutine( ienumeratorModelBlinking );

			AssignChickenForGameplay( kit );
			HidePurchaseButton();
			HideFollowUI();

			onChickenPurchased.OnEvent();
		}
	}

	public void OnSocialFollowComplete() {
		UnlockingCharacterProcedure();
	}

	// ** call this method from outside, through Inspector
	public void OnItemSelected( ChickenPageItem chickenPageItem ) {

		// Stops the previous blink before ProcessNewSelection destroys its model.
		if ( ienumeratorModelBlinking != null ) {
			StopCoroutine( ienumeratorModelBlinking );
		}
		
		_currentChickenPageItem = chickenPageItem;
		ProcessNewSelection();
	}

	private void ProcessNewSelection() {
		CleanPreviousModel();

		CharactersStoreKit kit = _currentChickenPageItem.GetData();
		bool isPurchased = kit.IsPurchased();
		ProcessDetailsView( kit, isPurchased );

		// Selecting a character the player owns also makes it the gameplay character.
		if ( isPurchased ) {
			AssignChickenForGameplay( kit );
		}
	}

	private void CleanPreviousModel() {
		if ( _currentChickenModel != null ) {
			Destroy( _currentChickenModel.gameObject );
			_currentChickenModel = null;
		}
	}

	private void ProcessDetailsView( CharactersStoreKit kit , bool isPurchased ) {
		HideFollowUI();
		HidePurchaseButton();

		// The model is parented to chickenPivot and reset to the pivot's origin at unit scale.
		GameObject modelObject = Instantiate( kit.modelPrefab, chickenPivot );
		modelObject.transform.localPosition = Vector3.zero;
		modelObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f );
		_currentChickenModel = modelObject.GetComponent<ChickenModel>();

		if ( kit.IsPurchased() ) {
			_currentChickenModel.SetMaterialDefault();

			HidePurchaseButton();
			HideFollowUI();
		} else {

			_currentChickenModel.SetMaterialGreyscale();

			// A locked social character shows the follow panel for its network; a network with no
			// case shows nothing. A locked non-social character shows the purchase button with its
			// rarity price.
			if ( kit.isSocial ) {

				switch( kit.socialNetwork ) {
					case Characters.CharacterSocialNetwork.Facebook: {
						followFacebookUI.SetActive( true );
					}
					break;
					case Characters.CharacterSocialNetwork.Instagram: {
						followInstagramUI.SetActive( true );
					}
					break;
				}
			} else {
				ShowPurchaseButton( Characters.Prices.Get( kit.characterRarity ) );
			}
		}
	}

	private void AssignChickenForGameplay( CharactersStoreKit kit ) {
		if ( AvatarMessage.instance != null ) {
			// Removes the current AvatarMessage at once, before CreateMessage makes one for this
			// kit.
			DestroyImmediate( AvatarMessage.instance.gameObject );
		}
		AvatarMessage.CreateMessage( kit.avatarPrefab, kit.uniqCharacter );
	}

	private void ShowPurchaseButton( int price ) {
		purchaseButton.SetActive( false );
		priceLabel.text = price.ToString();
		purchaseButton.SetActive( true );
		// Runs after the text is set, so the alignment uses the new price label.
		priceAlignment.Align();
	}

	private void HidePurchaseButton() {
		// Hiding the purchase button also hides both follow panels.
		HideFollowUI();
		purchaseButton.SetActive(false);
	}

	private void HideFollowUI() {
		followFacebookUI.SetActive( false );
		followInstagramUI.SetActive( false );
	}
}
