/*
 * Represents one character on the store carousel. Awake spawns the item interface as a child and
 * wires its play and buy callbacks. Initialize then applies locked or purchased graphics, adds the
 * kit to CharactersStore.characterKits and sets the price from rarity. Select and Deselect grow or
 * shrink the model, start or stop its turning and show or hide the buttons. Buying checks the coin
 * balance, saves the purchased flag to the character's file and spends the coins. Play replaces
 * the AvatarMessage with this character and starts the transition back to arcade.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CharactersStoreKit : MonoBehaviour, INTERFACE_SlidingStoreItem
{
    public bool isUnlockedByDefault;
    /// <summary>
    /// Cached purchase state used for graphics and buttons. CharactersStorage sets it from
    /// IsPurchased, and Purchase sets it directly.
    /// </summary>
    public bool isPurchased;

	public Characters.UniqueCharacter uniqCharacter;
    public Characters.CharacterRarity characterRarity;
    bool isSelected;
    public Animation shrinkGrowAnimation;
    public Animation characterTurnAnimation;
	public GameObject itemInterfacePrefab;

	public CharacterStoreItemInterface itemInterfaceComponent;

	public bool isSocial;
	public Characters.CharacterSocialNetwork socialNetwork;

    public AbstractAvatar avatarPrefab;
    bool isEnabled = true;
	public MeshRenderer itemMesh;

	public Material lockedMaterial;
	public Material defaultMaterial;
	public Material highlightMaterial;
    public GameObject modelPrefab;
    /// <summary>
    /// Assigned only in PriceLabelAssign, so it stays 0 until Initialize runs, and at 0 any balance
    /// passes the purchase check.
    /// </summary>
    int price;

    public void OnPurchaseForCoinsButton()
    {
        PlayButtonSound();

        // A balance equal to the price is enough. For example, 500 coins buys a 500-coin character
        // and leaves 0.
        if (CoinsStorage.instance.GetCoins() >= price)
        {
            PurchaseForCoins();
        }
        else
        {
            OnNotEnoughtCoins();
        }
    }

    void PurchaseForCoins()
    {
        // The purchase is saved and the UI updated before the coins are spent, and both happen
        // within this one call.
        Purchase();
        SpendCoins();
		PlayPurchasingSound ();
		StartCoroutine (Coroutine_BlinkCharacterMesh ());
    }

	IEnumerator Coroutine_BlinkCharacterMesh()
	{
		// Six passes of 0.1 seconds alternate the highlight and default materials three times
		// each, for about 0.6 seconds, and finish on the default material.
		int _times = 6;
		bool _material = true;

		while (_times > 0)
		{
			if (_material)
				itemMesh.material = highlightMaterial;
			else
				itemMesh.material = defaultMaterial;

			_material = !_material;
			--_times;

			yield return new WaitForSeconds (0.1f);
		}

		itemMesh.material = defaultMaterial;

		yield return null;
	}

    void SpendCoins()
    {
        CoinsStorage.instance.SpendCoins(price);
        UpdateCoinsLabel();
    }

    void PlayButtonSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayUIButtonClick();
        }
    }

    public void Purchase()
    {
        isPurchased = true;
        Save();
        itemInterfaceComponent.HideButtons();
        itemInterfaceComponent.HideTapAnimated();
        itemInterfaceComponent.ShowPurchasedButtons();
        ShowPurchasedGraphics();
    }

    void Save()
    {
        CharacterSerializableData dataToSave = new CharacterSerializableData();
        // Only the purchased flag is written. The file name comes from the character type, so
        // IsPurchased reads the same file back.
        dataToSave._isPurchased = true;

        CharacterSerializableData.Save(dataToSave, Characters.Files.GetFilenameByConcreteResultType(uniqCharacter));
    }

    void UpdateCoinsLabel()
    {
        CharactersStoreCoinsUI.instance.UpdateCoins();
    }

    void OnNotEnoughtCoins()
    {
        CharactersStore.instance.OnNotEnoughtEggs();
    }

    void PlayPurchasingSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayPurchasingCharacter();
        }
    }

    public void OnPlayButton()
    {
        // isEnabled only ever goes false here, so repeated presses start the transition just once.
        if (isEnabled)
        {
            ProcessSoundOnPlayButton();
            // DestroyImmediate removes the old message before CreateAvatarMessage runs in the same
            // frame.
            DestroyAvatarMessage();
            CreateAvatarMessage();
            BackToArcade();

            isEnabled = false;
        }
    }

    void ProcessSoundOnPlayButton()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayUIButtonClick();
        }
    }

    void DestroyAvatarMessage()
    {
        if (AvatarMessage.instance != null)
        {
            DestroyImmediate(AvatarMessage.instance.gameObject);
        }
    }

    void CreateAvatarMessage()
    {
        AvatarMessage.CreateMessage(avatarPrefab, uniqCharacter);
    }

    void BackToArcade()
    {
        Modules.instance.InstantiateTransitionBackToArcade();
    }

    void LoadLevelUsingLevelSummaryMessage()
    {
        if (LevelSummaryMessage.instance != null)
        {
            TransitionController.Instance.SwitchScene(Scenes.Gameplay);
        }
    }

	void Awake()
	{
		InstantiateItemInterface ();
		HandleItemInterfaceCallbacks ();
		// Buttons start hidden, and Select later shows the set that matches the purchase state.
		itemInterfaceComponent.HideButtons ();
	}

	void InstantiateItemInterface()
	{
		// The interface is parented to this kit and placed at its local origin.
		GameObject go = Instantiate (itemInterfacePrefab, gameObject.transform);
		go.transform.localPosition = Vector3.zero;
		itemInterfaceComponent = go.GetComponent<CharacterStoreItemInterface> ();
	}

	void HandleItemInterfaceCallbacks()
	{
		itemInterfaceComponent.onPlayButton = OnPlayButton;
		itemInterfaceComponent.onPurchaseForCoinsButton = OnPurchaseForCoinsButton;
	}

    public void Initialize()
    {
        // ShowProperGraphics reads isPurchased, so the graphics reflect whatever value was set
        // before Initialize, such as the one CharactersStorage assigns in its Awake.
        ShowProperGraphics();
		RegisterInStoreList ();
        CoinsPriceAssign();        
    }

    void CoinsPriceAssign()
    {
        PriceLabelAssign();
    }

    void PriceLabelAssign()
    {
        price = GetPriceDependRarity();
        itemInterfaceComponent.PriceLabelAssign(price.ToString());
    }

    int GetPriceDependRarity()
    {
        return Characters.Prices.Get(characterRarity);
    }

	void RegisterInStoreList()
	{
		CharactersStore.instance.characterKits.Add (this);
	}

	/// <summary>
	/// Saved data wins. A saved false keeps even a default-unlocked character locked, and
	/// isUnlockedByDefault applies only when Load returns null.
	/// </summary>
	public bool IsPurchased()
	{
		CharacterSerializableData loadedData = CharacterSerializableData.Load (Characters.Files.GetFilenameByConcreteResultType (uniqCharacter));

		if (loadedData != null) 
		{
            return loadedData._isPurchased;
		}
		else if (isUnlockedByDefault)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	void ShowProperGraphics()
	{
		if (isPurchased) {
			ShowPurchasedGraphics ();
		} else {
			ShowLockedGraphics ();
		}
	}

	void ShowPurchasedGraphics()
	{
		itemInterfaceComponent.HideTapAnimated ();
		itemMesh.material = defaultMaterial;
	}

	void ShowLockedGraphics()
	{
		itemInterfaceComponent.ShowTapAnimated ();
		itemMesh.material = lockedMaterial;
	}

    public void Select()
    {
        ShowProperButtons();
        Grow();
        PlayTurningAnimation();
         
        isSelected = true;
    }

    void ShowProperButtons()
    {
        if (isPurchased)
        {
            itemInterfaceComponent.ShowPurchasedButtons();
        }
        else
        {
            itemInterfaceComponent.ShowLockedButtons();
        }
    }

    void Grow()
    {
        shrinkGrowAnimation.Play("130_grow");
    }

    void PlayTurningAnimation()
    {
        characterTurnAnimation.Play("turning");
    }

    public void Deselect()
    {
		itemInterfaceComponent.HideButtons ();
        Shrink();
        StopTurningAnimation();

        isSelected = false;
    }

    void Shrink()
    {
        shrinkGrowAnimation.Play("130_shrink");
    }

    void StopTurningAnimation()
    {
        characterTurnAnimation.Stop();
    }

    public void SetID(int id)
    { }

    void OnDrawGizmos()
    {
        // Editor gizmo only. A selected kit gets a second, slightly larger red cube.
        Gizmos.DrawWireCube(transform.position, transform.lossyScale * 5f);

        if (isSelected)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawWireCube(transform.position, transform.lossyScale * 5.1f);
        }
    }
}
