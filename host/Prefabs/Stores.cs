// The prefabs of the stores, the gamble machine and the gift: the characters catalogue with a kit,
// a model and an avatar for each chicken, the store cells and the prizes.
namespace Host
{
    using System;
    using System.Linq;
    using Characters;
    using CylaLin.GameEvents;
    using ItemsStore.Chickens;
    using UnityEngine;
    using UnityEngine.UI;

    public static partial class Prefabs
    {
        /// <summary>
        /// Rarity is decided only by membership in these two arrays; a chicken in neither is
        /// Regular.
        /// </summary>
        static readonly UniqueCharacter[] rareChickens = { UniqueCharacter.ChickenSuperman, UniqueCharacter.ChickenHypno, UniqueCharacter.ChickenDrakula, UniqueCharacter.ChickenPinhead, UniqueCharacter.ChickenPumpkin, UniqueCharacter.ChickenRotten };
        static readonly UniqueCharacter[] epicChickens = { UniqueCharacter.ChickenBatman, UniqueCharacter.ChickenDevil, UniqueCharacter.ChickenRambo, UniqueCharacter.ChickenUfo };

        /// <summary>Characters.Storage with the kits of the 20 chickens in store order; Classic is owned
        /// from the start, Cop is unlocked by following on Facebook and Blondy on Instagram.</summary>
        public static GameObject characters
        {
            get
            {
                // Enum.GetValues returns the values sorted by their numeric value, so the kits
                // follow the enum's order, one kit per value.
                return Make("Characters", root => root.AddComponent<Storage>().characters =
                    ((UniqueCharacter[])Enum.GetValues(typeof(UniqueCharacter))).Select(StoreKit).ToArray());
            }
        }

        static CharactersStoreKit StoreKit(UniqueCharacter _character)
        {
            return Make("Kit " + _character, root =>
            {
                CharactersStoreKit kit = root.AddComponent<CharactersStoreKit>();
                kit.uniqCharacter = _character;
                // The rare list is checked first, then the epic one: ChickenSuperman is Rare,
                // ChickenBatman Epic and ChickenClassic Regular.
                kit.characterRarity = rareChickens.Contains(_character) ? CharacterRarity.Rare : epicChickens.Contains(_character) ? CharacterRarity.Epic : CharacterRarity.Regular;
                kit.isUnlockedByDefault = _character == UniqueCharacter.ChickenClassic;
                // Only Cop and Blondy are social, yet socialNetwork is set for every kit: Cop gets
                // the Facebook value and every other chicken, social or not, gets the Instagram
                // value.
                kit.isSocial = _character == UniqueCharacter.ChickenCop || _character == UniqueCharacter.ChickenBlondy;
                kit.socialNetwork = _character == UniqueCharacter.ChickenCop ? CharacterSocialNetwork.Facebook : CharacterSocialNetwork.Instagram;
                // itemInterfacePrefab is a getter that builds a new object on each read, so every
                // kit gets an interface of its own.
                kit.itemInterfacePrefab = itemInterfacePrefab;
                // The mesh and the shrink-grow animation sit on the kit root, the turn animation
                // on its Turning child.
                kit.itemMesh = root.AddComponent<MeshRenderer>();
                kit.shrinkGrowAnimation = root.AddComponent<Animation>();
                kit.characterTurnAnimation = Child(root, "Turning").AddComponent<Animation>();
                // StoreModel is also called by prefabOfPresent, so a chicken's model is built once
                // for its kit and again for the present.
                kit.modelPrefab = StoreModel(_character);
                kit.avatarPrefab = StoreAvatar(_character);
            }).GetComponent<CharactersStoreKit>();
        }

        /// <summary>The chicken's model for the store and the gamble present.</summary>
        static GameObject StoreModel(UniqueCharacter _character)
        {
            return Make("Model " + _character, root => root.AddComponent<ChickenModel>().meshRenderer = Child(root, "Mesh").AddComponent<MeshRenderer>());
        }

        static AbstractAvatar StoreAvatar(UniqueCharacter _character)
        {
            // AvatarBody builds the avatar; GetComponent returns null if it adds no
            // AbstractAvatar, which would leave the kit's avatarPrefab empty.
            return Make("Avatar " + _character, AvatarBody).GetComponent<AbstractAvatar>();
        }

        /// <summary>A kit's buttons in the sliding store: buy for coins or play, and the price.</summary>
        public static GameObject itemInterfacePrefab
        {
            get
            {
                return Make("Kit Interface", root =>
                {
                    CharacterStoreItemInterface ui = root.AddComponent<CharacterStoreItemInterface>();
                    // The Play button's GameObject is kept in the field named
                    // AcceptButtonAnimation.
                    ui.purchaseForCoinsButton = Button3D(root, "Purchase Button", ui.OnPurchaseFor\u0421oinsButton).gameObject;
                    ui.AcceptButtonAnimation = Button3D(root, "Play Button", ui.OnPlayButton).gameObject;
                    // The chained assignment gives both buttons the same 2 by 2 by 2 collider.
                    ui.purchaseForCoinsButton.GetComponent<BoxCollider>().size = ui.AcceptButtonAnimation.GetComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
                    ui.tapAnimatedObject = Child(root, "Tap");
                    ui.coinsPriceLabel = Child(root, "Price").AddComponent<TextMesh>();
                    // The Coin Icon follows the price TextMesh through AlignObjectWithTextMesh, so
                    // it moves as the price text changes width.
                    ui.coinsPriceAlignment = root.AddComponent<AlignObjectWithTextMesh>();
                    ui.coinsPriceAlignment.textMesh = ui.coinsPriceLabel;
                    ui.coinsPriceAlignment.alignedObject = Child(root, "Coin Icon").transform;
                });
            }
        }

        /// <summary>A catalogue cell; pressing it picks the chicken.</summary>
        public static GameObject pageItemPrefab
        {
            get
            {
                return Make("Chicken Item", root =>
                {
                    ChickenPageItem item = root.AddComponent<ChickenPageItem>();
                    item.rectTransform = root.AddComponent<RectTransform>();
                    // Each cell is 300 by 400; three across and three down give the 900 by 1200
                    // page that the catalogue scene sets.
                    item.rectTransform.sizeDelta = new Vector2(300f, 400f);
                    item.bgImage = root.AddComponent<Image>();
                    // The GameEvent is created while the prefab is built, and the catalogue scene
                    // listens to this one instance through the factory's prefab.
                    item.onPageItemPicked = ScriptableObject.CreateInstance<GameEvent>();
                    root.AddComponent<Button>().onClick.AddListener(item.OnButtonClick);
                    item.chickenPivot = Child(root, "Chicken Pivot").transform;
                    item.selectingObject = Child(root, "Selecting");
                    item.selectorImage = item.selectingObject.AddComponent<Image>();
                    item.socialIcon = Child(root, "Social Icon").AddComponent<Image>();
                    item.alertIcon = Child(root, "Alert");
                    // The selector, the social icon and the alert all start hidden.
                    item.selectingObject.SetActive(false);
                    item.socialIcon.gameObject.SetActive(false);
                    item.alertIcon.SetActive(false);
                    item.lockedColor = Color.black;
                    // Purchased cells and their selector use white; locked cells and the locked
                    // selector use black.
                    item.purchasedColor = item.selectorColorPurchased = Color.white;
                    item.selectorColorLocked = Color.black;
                });
            }
        }

        public static GameObject bookmarkPrefab
        {
            // A bookmark is only a RectTransform and an Image; Bookmarks sets its colour.
            get { return Make("Catalogue Bookmark", root => { root.AddComponent<RectTransform>(); root.AddComponent<Image>(); }); }
        }

        /// <summary>The gamble prize: the won chicken's model on a pivot and the new or duplicate banner.</summary>
        public static GameObject prefabOfPresent
        {
            get
            {
                return Make("Gamble Present", root =>
                {
                    GamblePresent present = root.AddComponent<GamblePresent>();
                    // Each value's name loses its first seven characters, the length of Chicken,
                    // to give the field, so ChickenSuperman sets characterSuperman; a shorter name
                    // makes Substring throw, and a field GamblePresent lacks makes GetField return
                    // null and SetValue throw.
                    foreach (UniqueCharacter c in Enum.GetValues(typeof(UniqueCharacter)))
                        typeof(GamblePresent).GetField("character" + c.ToString().Substring("Chicken".Length)).SetValue(present, StoreModel(c));
                    present.graphicsNewCharacter = Child(root, "New Character");
                    present.graphicsDuplicate = Child(root, "Duplicate");
                    // The present drives itself with an Animator, holds the model under Pivot and
                    // spawns eggs from Eggs Point.
                    present.animatorComponent = root.AddComponent<Animator>();
                    present.pivotForPresent = Child(root, "Pivot").transform;
                    present.eggSpawningPoint = Child(root, "Eggs Point").transform;
                });
            }
        }

        /// <summary>A refunded coin thrown out of the gamble machine.</summary>
        public static GameObject refundedCoinPrefab
        {
            get
            {
                return Make("Gamble Refunded Coin", root =>
                {
                    RefundCoinLauncher launcher = root.AddComponent<RefundCoinLauncher>();
                    launcher.rigidbodyComponent = root.AddComponent<Rigidbody>();
                    // The launcher pushes its Rigidbody with a multiplier of 300.
                    launcher.multiplier = 300f;
                    root.AddComponent<MeshRenderer>();
                });
            }
        }

        /// <summary>The coin that jumps out of the gift, up and falling, for a second and a half.</summary>
        public static GameObject spawningCoinPrefab
        {
            get
            {
                return Make("Gift Coin", root =>
                {
                    GiftJumpingCoin coin = root.AddComponent<GiftJumpingCoin>();
                    // The coin lives 1.5, starts at 8 upward under a gravity of -15 and turns 360
                    // about y.
                    coin.life = 1.5f;
                    coin.velocity = new Vector3(0f, 8f, 0f);
                    coin.gravity = new Vector3(0f, -15f, 0f);
                    coin.rotation = new Vector3(0f, 360f, 0f);
                    root.AddComponent<MeshRenderer>();
                });
            }
        }

        /// <summary>An egg flying to the eggs label in the gamble machine.</summary>
        internal static GameObject TravelingEgg
        {
            get { return Make("Traveling Egg", root => { root.AddComponent<RectTransform>(); root.AddComponent<Image>(); }); }
        }

        /// <summary>A coin pack of the coins store, in the sliding row.</summary>
        internal static GameObject CoinPackKit(int _coins, string _price)
        {
            return Make("Coin Pack " + _coins, root =>
            {
                CoinsStoreKit kit = root.AddComponent<CoinsStoreKit>();
                // Component.name sets the GameObject's name, so the root built as Coin Pack 1000
                // is renamed 1000 coins, and the description text reuses that name.
                kit.name = _coins + " coins";
                kit.animatedGrowObject = root.AddComponent<Animation>();
                kit.animatedPopupObject = Child(root, "Popup").AddComponent<Animation>();
                // The buy button's collider is 2 by 1 by 2, and the kit keeps both the button
                // component and its GameObject.
                kit.componentOfPurchaseButton = Button3D(root, "Buy Button", kit.OnPurchaseButton);
                kit.componentOfPurchaseButton.GetComponent<BoxCollider>().size = new Vector3(2f, 1f, 2f);
                kit.objOfPurchaseButton = kit.componentOfPurchaseButton.gameObject;
                kit.priceLabel = Child(kit.objOfPurchaseButton, "Price").AddComponent<TextMesh>();
                kit.placeLabelPressed = Child(kit.objOfPurchaseButton, "Price Pressed").AddComponent<TextMesh>();
                // The normal and pressed price labels show the same price string.
                kit.priceLabel.text = kit.placeLabelPressed.text = _price;
                kit.animatedDescriptionObject = Child(root, "Description");
                kit.animatedDescriptionObject.AddComponent<TextMesh>().text = kit.name;
            });
        }
    }
}
