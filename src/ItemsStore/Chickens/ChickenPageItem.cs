/*
 * A store tile for one character. ProvideData spawns the character's model prefab under
 * chickenPivot and colours the tile as purchased or locked; a locked social character also gets a
 * social-network icon. Selection goes through PageItem.BaseSelect and BaseDeselect. While
 * selected, the tile shows its selector object, tells ChickenDetailsView about itself and spins
 * the model every frame. Deselecting restores the rotation saved in Start. UpdateAvailability
 * shows the alert icon only for a character that is neither purchased nor social and that the
 * player can afford. OnPurchased switches the tile to the purchased look.
 */
using ItemsStore;

using UnityEngine;
using UnityEngine.UI;
using CylaLin.GameEvents;

namespace ItemsStore.Chickens
{
    public class ChickenPageItem : PageItem
    {
        public RectTransform rectTransform;
        public Transform chickenPivot;
        
        public Color lockedColor;
        public Color purchasedColor;
        public Color selectorColorPurchased;
        public Color selectorColorLocked;
        
        public Image bgImage;
        public Image selectorImage;
        public Image socialIcon;
        public Sprite facebookSprite;
        public Sprite instagramSprite;
        
        public GameObject selectingObject;
        public GameObject alertIcon;
        
        private CharactersStoreKit _data;
        private ChickenModel _model;
        
        private bool isSelected;

        /// <summary>
        /// Saved in Start and written back on deselect, so each selection starts its spin from the
        /// original pose.
        /// </summary>
        private Quaternion initialRotation;
        
        /// <summary>
        /// Set by ProcessAppearence or OnPurchased. UpdateAvailability reads it to decide whether
        /// the alert icon may show.
        /// </summary>
        private bool _isPurchased = false;

        public CharactersStoreKit GetData()
        {
            return _data;
        }

        /// <summary>
        /// Switches a locked tile to the purchased look in place and hides the social icon. The
        /// alert icon is turned off on the next UpdateAvailability call, because _isPurchased is
        /// now true.
        /// </summary>
        public void OnPurchased()
        {
            _isPurchased = true;
            
            bgImage.color = purchasedColor;
            selectorImage.color = selectorColorPurchased;
            _model.SetMaterialDefault();
            
            
            socialIcon.gameObject.SetActive(false);
        }

        void Start()
        {
            initialRotation = chickenPivot.rotation;
        }

        public override void ProvideData(ItemData itemData)
        {
            // Expects a ChickenItemData. Any other ItemData makes the cast null, and the next line
            // then throws NullReferenceException.
            ChickenItemData chickenItemData = itemData as ChickenItemData;
            _data = chickenItemData.GetChickenData();
        
            
            GameObject chickenModel = Instantiate(_data.modelPrefab, chickenPivot);
            // Forces unit local scale for the spawned model under the pivot.
            chickenModel.transform.localScale = new Vector3(1f, 1f, 1f);
            _model = chickenModel.GetComponent<ChickenModel>();

            ProcessAppearence();
        }
        
        public override void OnSelect()
        {
            isSelected = true;
            selectingObject.SetActive(true);
            ChickenDetailsView.Instance.OnItemSelected(this);

        }

        public override void UpdateAvailability(int amountOfCoins)
        {
            if (!_isPurchased && !_data.isSocial)
            {
                // The price is looked up again from the rarity. Example: with a price of 500, 800
                // coins turns the alert on and 400 turns it off.
                int price = Characters.Prices.Get(_data.characterRarity);
                if (amountOfCoins >= price)
                {
                    alertIcon.SetActive(true);
                }
                else
                {
                    alertIcon.SetActive(false);
                }    
            }
            else
            {
                alertIcon.SetActive(false);
            }
        }

        public override void OnDeselect()
        {
            isSelected = false;
            chickenPivot.rotation = initialRotation;
            selectingObject.SetActive(false);
        }

        void ProcessAppearence()
        {
            if (_data.IsPurchased())
            {
                bgImage.color = purchasedColor;
                selectorImage.color = selectorColorPurchased;
                _model.SetMaterialDefault();
                _isPurchased = true;
            }
            else
            {
                bgImage.color = lockedColor;
                selectorImage.color = selectorColorLocked;
                _model.SetMaterialGreyscale();
                
                // A social character gets a sprite for Facebook or Instagram only. Any other
                // network keeps whatever sprite the icon already has, but the icon is still shown.
                if (_data.isSocial)
                {
                    switch (_data.socialNetwork)
                    {
                        case Characters.CharacterSocialNetwork.Facebook:
                            socialIcon.sprite = facebookSprite;
                            break;
                        case Characters.CharacterSocialNetwork.Instagram:
                            socialIcon.sprite = instagramSprite;
                            break;
                    }
                    socialIcon.gameObject.SetActive(true);
                }
            }
        }
        
        void Update()
        {
            Rotation();
        }
        
        void Rotation()
        {
            if (isSelected)
            {
                // Turns about the local y axis at 100 degrees per second, whatever the frame rate.
                chickenPivot.Rotate(0, Time.deltaTime * 100, 0);   
            }
        }
    }
}
