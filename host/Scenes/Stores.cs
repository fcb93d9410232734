// The stores' scenes: the characters store (the catalogue "ItemsStore" and the older sliding store),
// the coins store, the gamble machine and the gift.
namespace Host
{
    using System.Linq;
    using CylaLin.GameEvents;
    using Gambling;
    using ItemsStore;
    using ItemsStore.Chickens;
    using UnityEngine;
    using UnityEngine.UI;

    public static partial class GameScenes
    {
        /// <summary>The catalogue of chickens: 3 by 3 cells a page, the chosen chicken's details with
        /// its price or follow button, the coins and the back button.</summary>
        public static void ItemsStoreScene()
        {
            StoreParts.Common();
            // All of the catalogue's scripts are added to this one canvas root.
            GameObject canvas = StoreParts.Canvas("Store Canvas");
            ChickensStoreAudio sounds = canvas.AddComponent<ChickensStoreAudio>();

            // SwipeControl moves the Pages rect inside the Viewport rect.
            SwipeControl swipe = canvas.AddComponent<SwipeControl>();
            swipe.parent = StoreParts.Rect(canvas, "Viewport");
            swipe.rectTransform = StoreParts.Rect(swipe.parent.gameObject, "Pages");
            // 900 by 1200 is three cells of 300 by 400 across and three down.
            swipe.rectTransform.sizeDelta = new Vector2(900f, 1200f);
            swipe.rectTransform.gameObject.AddComponent<Image>();

            Catalogue catalogue = canvas.AddComponent<Catalogue>();
            catalogue.pivot = swipe.rectTransform;
            catalogue.swipeControl = swipe;
            // Each parameter and event here is a fresh ScriptableObject made for this scene, so
            // they link only the parts below that are given the same instance.
            catalogue.currentPageParameter = ScriptableObject.CreateInstance<IntParameter>();
            catalogue.amountOfPagesParameter = ScriptableObject.CreateInstance<IntParameter>();
            catalogue.pagesSpacing = ScriptableObject.CreateInstance<FloatParameter>();
            // Pages are spaced by 0.1.
            catalogue.pagesSpacing.value = 0.1f;
            catalogue.onPageSelectedEvent = ScriptableObject.CreateInstance<GameEvent>();
            catalogue.onCatalogueCreated = ScriptableObject.CreateInstance<GameEvent>();
            ChickenPageItemFactory factory = canvas.AddComponent<ChickenPageItemFactory>();
            factory.pageItemPrefab = Prefabs.pageItemPrefab;
            // Each page holds 3 × 3 = 9 cells, all built by the factory from the cell prefab.
            catalogue.pageSettings = new PageSettings { factory = factory, horizontalItems = StoreParts.Int(3), verticalItems = StoreParts.Int(3) };

            // Bookmarks reads the catalogue's own currentPageParameter instance, so both see one
            // page number; the current bookmark is white and the others black.
            Bookmarks bookmarks = catalogue.bookmarks = canvas.AddComponent<Bookmarks>();
            bookmarks.pivot = StoreParts.Rect(canvas, "Bookmarks");
            bookmarks.bookmarkPrefab = Prefabs.bookmarkPrefab;
            bookmarks.spacing = 40f;
            bookmarks.currentPageParameter = catalogue.currentPageParameter;
            bookmarks.colorDefault = Color.black;
            bookmarks.colorSelected = Color.white;

            // global:: makes the first ItemsStore the root namespace; with the using directives
            // above, the plain name would find the ItemsStore type instead.
            global::ItemsStore.ItemsStore store = canvas.AddComponent<global::ItemsStore.ItemsStore>();
            // The store is given the database component on the same canvas and the catalogue built
            // above.
            store._database = canvas.AddComponent<ChickensDatabase>();
            store._catalogue = catalogue;

            // The details panel holds the chosen chicken's pivot and a purchase button whose coin
            // icon follows the price text.
            GameObject details = Prefabs.Child(canvas, "Details");
            ChickenDetailsView view = details.AddComponent<ChickenDetailsView>();
            view.chickenPivot = Prefabs.Child(details, "Chicken Pivot").transform;
            view.purchaseButton = Prefabs.Button(details, "Purchase Button", view.OnPurchaseButton).gameObject;
            view.priceLabel = Prefabs.Child(view.purchaseButton, "Price").AddComponent<TextMesh>();
            view.priceAlignment = view.purchaseButton.AddComponent<AlignObjectWithTextMesh>();
            view.priceAlignment.textMesh = view.priceLabel;
            view.priceAlignment.alignedObject = Prefabs.Child(view.purchaseButton, "Coin Icon").transform;
            // Each follow panel's button calls Follow on that panel's own component, and the view
            // keeps both panels as GameObjects.
            FollowOnFacebook facebook = Prefabs.Child(details, "Follow Facebook").AddComponent<FollowOnFacebook>();
            Prefabs.Button(facebook.gameObject, "Follow Facebook Button", facebook.Follow);
            FollowOnInstagram instagram = Prefabs.Child(details, "Follow Instagram").AddComponent<FollowOnInstagram>();
            Prefabs.Button(instagram.gameObject, "Follow Instagram Button", instagram.Follow);
            view.followFacebookUI = facebook.gameObject;
            view.followInstagramUI = instagram.gameObject;
            // The view's purchase and not-enough-coins events are fresh instances that the
            // listeners at the end of this method hook into.
            view.onChickenPurchased = ScriptableObject.CreateInstance<GameEvent>();
            view.onNotEnoughtCoins = ScriptableObject.CreateInstance<GameEvent>();

            CharactersStoreCoinsUI coins = StoreParts.CoinsUI(canvas);
            ChickensStore chickensStore = canvas.AddComponent<ChickensStore>();
            // This reads the same isArcadeEnabled asset as the levels menu.
            chickensStore.isArcadeEnabled = Prefabs.Asset<BoolParameter>("isArcadeEnabled");
            chickensStore.rewardedVideoButton = Prefabs.Child(canvas, "Rewarded Video Button");
            // ConstantVerticalScale is given the VideoPanel rect, and the RewardedVideoButton
            // inside that panel calls its OnStoreClickADFunc.
            CylaLin.Components.ConstantVerticalScale scale = canvas.AddComponent<CylaLin.Components.ConstantVerticalScale>();
            scale.rectTransform = StoreParts.Rect(canvas, "VideoPanel");
            Prefabs.Button(scale.rectTransform.gameObject, "RewardedVideoButton", scale.OnStoreClickADFunc);
            Prefabs.Button(canvas, "Back Button", chickensStore.OnBackButton);

            // From here on, each Listen call joins one event with one or more handlers.
            Postprocess postprocess = canvas.AddComponent<Postprocess>();
            // When the catalogue is created, the postprocess runs and the coins label updates.
            Prefabs.Listen(canvas, catalogue.onCatalogueCreated, postprocess.OnCatalogueCreated, coins.UpdateCoins);
            // Each cell is named by its chicken, so that `press ChickenPale` picks it.
            Prefabs.Listen(canvas, catalogue.onCatalogueCreated, () => { foreach (ChickenPageItem item in canvas.GetComponentsInChildren<ChickenPageItem>()) item.name = item.GetData().uniqCharacter.ToString(); });
            // Selecting a page moves the bookmark highlight.
            Prefabs.Listen(canvas, catalogue.onPageSelectedEvent, bookmarks.OnPageSelected);
            // The factory's prefab was read once above, so this listens to that cell prefab's own
            // GameEvent; cells cloned from it with Object.Instantiate keep the reference to the
            // same ScriptableObject, so a pick in any such cell plays the button sound.
            Prefabs.Listen(canvas, factory.pageItemPrefab.GetComponent<ChickenPageItem>().onPageItemPicked, sounds.PlayButtonUI);
            // A purchase updates the coins, plays the purchase sound and refreshes availability;
            // too few coins runs the coins warning with its sound.
            Prefabs.Listen(canvas, view.onChickenPurchased, coins.UpdateCoins, sounds.PlayPurchasing, postprocess.UpdateAvailability);
            Prefabs.Listen(canvas, view.onNotEnoughtCoins, coins.OnNotEnoughtCoins, sounds.PlayNotEnoughtCoins);
        }

        /// <summary>The older characters store: the kits in a sliding row, 5 apart; a tap on the
        /// chosen kit buys or plays it, a swipe moves to the next or previous kit.</summary>
        public static void SlidingCharactersStoreScene()
        {
            StoreParts.Common();
            // The coins UI gets a canvas of its own, apart from the row of kits.
            CharactersStoreCoinsUI coins = StoreParts.CoinsUI(StoreParts.Canvas("Coins Canvas"));
            SlidingStore sliding = StoreParts.Sliding();
            CharactersStore store = new GameObject("Characters Store").AddComponent<CharactersStore>();
            store.coinsUiComponent = coins;
            // The store gets both the coins UI component and its Text label.
            store.coinsUILabel = coins.label;
            // The store keeps the buttons manager and the swipes manager as GameObjects.
            store.buttonsManager = new GameObject("Buttons Manager").AddComponent<Button3DManager>().gameObject;
            store.swipesManager = StoreParts.Swipes(sliding).gameObject;
            // Every index change of the row plays the swipe sound.
            sliding.onChangeIndex.AddListener(store.OnSwipeSound);
            // CharactersStorage is given only the sliding row here.
            new GameObject("Characters Storage").AddComponent<CharactersStorage>().slidingStore = sliding;
            // The Home and Coins buttons are made under the coins UI object.
            Prefabs.Button(coins.gameObject, "Home Button", store.OnHomeButton);
            Prefabs.Button(coins.gameObject, "Coins Button", store.OnCoinsButton);
        }

        /// <summary>The coins store: the coin packs in a sliding row with a chicken walking under the
        /// chosen one, the coins and eggs, back, and the hidden A and B buttons of the codes.</summary>
        public static void CoinsStoreScene()
        {
            StoreParts.Common();
            new GameObject("Eggs Storage").AddComponent<EggsStorage>();
            SlidingStore sliding = StoreParts.Sliding();
            // Prices pair with packs by index: 1000 for $0.99, 2500 for $1.99, 6000 for $3.99 and
            // 15000 for $7.99; a prices array shorter than the packs would make prices[i] throw.
            string[] prices = { "$0.99", "$1.99", "$3.99", "$7.99" };
            // ToArray runs the Select at once, so every pack kit is built here, and each item's
            // name matches its kit's renamed object, such as 6000 coins.
            sliding.items = new[] { 1000, 2500, 6000, 15000 }.Select((_coins, i) => new SlidingStoreItem { name = _coins + " coins", prefab = Prefabs.CoinPackKit(_coins, prices[i]) }).ToArray();
            new GameObject("Buttons Manager").AddComponent<Button3DManager>();

            CoinsStore store = new GameObject("Coins Store").AddComponent<CoinsStore>();
            store.coinsLabel = Prefabs.Child(store.gameObject, "Coins").AddComponent<TextMesh>();
            // The field eggsAlignmentComponent is given the coins label and the Coin Icon, so the
            // icon follows the coins text.
            store.eggsAlignmentComponent = store.gameObject.AddComponent<AlignWithTextMeshTwoPoint>();
            store.eggsAlignmentComponent.textMesh = store.coinsLabel;
            store.eggsAlignmentComponent.alignedObject = Prefabs.Child(store.gameObject, "Coin Icon").transform;
            store.screenInputManager = StoreParts.Swipes(sliding);
            // The eggs count is a separate TextMesh on the Eggs child.
            EggsUILabel eggs = Prefabs.Child(store.gameObject, "Eggs").AddComponent<EggsUILabel>();
            eggs.label = eggs.gameObject.AddComponent<TextMesh>();

            CoinsStoreChickenTarget target = new GameObject("Chicken Target").AddComponent<CoinsStoreChickenTarget>();
            target.store = sliding;
            // There is one target per pack, four here, at x = -1.5 + i: -1.5, -0.5, 0.5 and 1.5,
            // all at y -3.
            target.targets = new Transform[sliding.items.Length];
            for (int i = 0; i < target.targets.Length; i++)
            {
                target.targets[i] = Prefabs.Child(target.gameObject, "Target " + i).transform;
                target.targets[i].localPosition = new Vector3(-1.5f + i, -3f, 0f);
            }
            // The target object and the chicken both start at the position of target 0.
            target.transform.position = target.targets[0].position;
            CoinsStoreChicken chicken = new GameObject("Coins Store Chicken").AddComponent<CoinsStoreChicken>();
            chicken.transform.position = target.transform.position;
            chicken.target = target.transform;
            chicken.animatorComponent = chicken.gameObject.AddComponent<Animator>();
            // The chicken follows target.transform with a delay of 0.3.
            chicken.delay = 0.3f;
            // A change of the chosen pack plays the swipe sound, then updates the target and the
            // chicken.
            sliding.onChangeIndex.AddListener(store.PlaySwipeSound);
            sliding.onChangeIndex.AddListener(target.ChangeTarget);
            sliding.onChangeIndex.AddListener(chicken.ChangeTarget);

            GameObject canvas = StoreParts.Canvas("Coins Store Canvas");
            Prefabs.Button(canvas, "Back Button", store.OnBackButton);
            // A and B are plain canvas buttons calling the store's OnButtonA and OnButtonB.
            Prefabs.Button(canvas, "A Button", store.OnButtonA);
            Prefabs.Button(canvas, "B Button", store.OnButtonB);
        }

        /// <summary>The gamble machine: Play draws a prize for 100 coins; taps on the machine punch it
        /// and pay a duplicate's refund coin by coin.</summary>
        public static void GambleMachineScene()
        {
            StoreParts.Common();
            // The scene holds one each of the characters list, the eggs storage, the gambling
            // module and the buttons manager.
            new GameObject("Characters List").AddComponent<CharactersList>();
            new GameObject("Eggs Storage").AddComponent<EggsStorage>();
            new GameObject("Gambling Module").AddComponent<GamblingModule>();
            new GameObject("Buttons Manager").AddComponent<Button3DManager>();

            GamblingMachine machine = new GameObject("Gamble Machine").AddComponent<GamblingMachine>();
            machine.animatorComponent = machine.gameObject.AddComponent<Animator>();
            machine.presentTransform = Prefabs.Child(machine.gameObject, "Present Slot").transform;
            // The machine's 4 by 6 by 2 collider is its tap area, which calls the master's
            // OnPunch.
            machine.gameObject.AddComponent<BoxCollider>().size = new Vector3(4f, 6f, 2f);
            // Each tuple pairs a machine clip with the method its event calls: punched with
            // OnPunchFinished, action with OnPresentDroped, flight with OnPresentReachedCamera and
            // open with OnGiftShowed.
            foreach (var clip in new[] { ("punched", "OnPunchFinished"), ("action", "OnPresentDroped"), ("flight", "OnPresentReachedCamera"), ("open", "OnGiftShowed") })
                Engine.AttachAnimationEvent(machine.gameObject, clip.Item1, clip.Item2);

            GameObject canvas = StoreParts.Canvas("Gamble Canvas");
            GambleMaster master = canvas.AddComponent<GambleMaster>();
            // Each read of prefabOfPresent builds a new present holding a model for every chicken.
            master.prefabOfPresent = Prefabs.prefabOfPresent;
            machine.gameObject.AddComponent<Button3DEmpty>().onClick.AddListener(master.OnPunch);
            master.labelOfCoins = Prefabs.Label(canvas, "Coins");
            // The coin icon rect follows the canvas coins label through
            // AlignWithTextCanvasTwoPoint.
            master.eggsAlignment = canvas.AddComponent<AlignWithTextCanvasTwoPoint>();
            master.eggsAlignment.text = master.labelOfCoins;
            master.eggsAlignment.alignedObject = StoreParts.Rect(canvas, "Coin Icon");
            EggsUILabel eggs = Prefabs.Child(canvas, "Eggs").AddComponent<EggsUILabel>();
            eggs.label = eggs.gameObject.AddComponent<TextMesh>();
            // The eggs spawner sends TravelingEgg objects to the Eggs label's transform.
            master.eggsSpawner = canvas.AddComponent<CanvasTravelingObjectSpawner>();
            master.eggsSpawner.travelingObject = Prefabs.TravelingEgg;
            master.eggsSpawner.endPoint = eggs.transform;

            GamblingAnimation animation = canvas.AddComponent<GamblingAnimation>();
            animation.uiAnimator = canvas.AddComponent<Animator>();
            // The Play button carries the Animation that GamblingAnimation plays, and Back is kept
            // as a GameObject.
            animation.buttonPlayAnimation = Prefabs.Button(canvas, "Play Button", master.OnPlayButton).gameObject.AddComponent<Animation>();
            animation.buttonBack = Prefabs.Button(canvas, "Back Button", master.OnBackButton).gameObject;
            animation.punchHelper = Prefabs.Child(canvas, "Punch Helper");
            // The particles and the coins point are children of the machine, not of the canvas;
            // refunded coins are made from refundedCoinPrefab.
            animation.presentParticles = Prefabs.Child(machine.gameObject, "Particles").AddComponent<ParticleSystem>();
            animation.coinRespawnPoint = Prefabs.Child(machine.gameObject, "Coins Point").transform;
            animation.refundedCoinPrefab = Prefabs.refundedCoinPrefab;
        }

        /// <summary>The gift: the camera moves in and the gift opens; each tap on it makes it jump
        /// with a coin.</summary>
        public static void GiftScene()
        {
            // The gift camera has two keys: key 1 at (0, 3, -10) with zoom 7 and key 2 at (0, 1,
            // -10) with zoom 4.
            GiftCameraAnimator cameraAnimator = MainCamera().gameObject.AddComponent<GiftCameraAnimator>();
            cameraAnimator.giftCamera = cameraAnimator.GetComponent<Camera>();
            cameraAnimator.key1Position = new Vector3(0f, 3f, -10f);
            cameraAnimator.key1Zoom = 7f;
            cameraAnimator.key2Position = new Vector3(0f, 1f, -10f);
            cameraAnimator.key2Zoom = 4f;
            new GameObject("Buttons Manager").AddComponent<Button3DManager>();

            Gift gift = new GameObject("Gift").AddComponent<Gift>();
            gift.prizeAnimation = gift.gameObject.AddComponent<Animation>();
            gift.spawningCoinPrefab = Prefabs.spawningCoinPrefab;
            gift.coinSpawnPoint = Prefabs.Child(gift.gameObject, "Coin Point").transform;
            // Coins spawn 1 above the gift's origin.
            gift.coinSpawnPoint.localPosition = new Vector3(0f, 1f, 0f);
            gift.insideCoinsObj = Prefabs.Child(gift.gameObject, "Inside Coins");
            // The inside coins start hidden, and the prize_open clip's event calls
            // ShowInsideCoins.
            gift.insideCoinsObj.SetActive(false);
            // The 3 by 3 by 3 collider is the tap area that calls JumpWithCoin.
            gift.gameObject.AddComponent<BoxCollider>().size = new Vector3(3f, 3f, 3f);
            gift.gameObject.AddComponent<Button3DEmpty>().onClick.AddListener(gift.JumpWithCoin);
            Engine.AttachAnimationEvent(gift.gameObject, "prize_open", "ShowInsideCoins");

            // One CallEventOnStart starts the camera animation and opens the gift, in that order
            // of listeners.
            CallEventOnStart scenario = new GameObject("Gift Scenario").AddComponent<CallEventOnStart>();
            scenario.onStart.AddListener(cameraAnimator.Animate);
            scenario.onStart.AddListener(gift.Open);
        }
    }

    /// <summary>Parts that the stores' scenes share.</summary>
    static class StoreParts
    {
        /// <summary>The camera, the transition controller and the characters catalogue.</summary>
        public static void Common()
        {
            // Every store scene here except the gift calls this first; each read of
            // Prefabs.characters builds a new catalogue object, which is then instantiated.
            GameScenes.MainCamera();
            Object.Instantiate(Prefabs.transitionController);
            Object.Instantiate(Prefabs.characters);
        }

        public static GameObject Canvas(string _name)
        {
            // Only a Canvas is added, with no other UI components.
            GameObject canvas = new GameObject(_name);
            canvas.AddComponent<Canvas>();
            return canvas;
        }

        public static RectTransform Rect(GameObject _parent, string _name)
        {
            return Prefabs.Child(_parent, _name).AddComponent<RectTransform>();
        }

        /// <summary>
        /// Wraps a number in a new IntParameter, as the page settings take for their 3 by 3 grid.
        /// </summary>
        public static IntParameter Int(int _value)
        {
            IntParameter parameter = ScriptableObject.CreateInstance<IntParameter>();
            parameter.value = _value;
            return parameter;
        }

        public static CharactersStoreCoinsUI CoinsUI(GameObject _parent)
        {
            // The coins UI is a Text with an Animator on a Coins child of the given parent.
            CharactersStoreCoinsUI coins = Prefabs.Child(_parent, "Coins").AddComponent<CharactersStoreCoinsUI>();
            coins.label = coins.gameObject.AddComponent<Text>();
            coins.animatorComponent = coins.gameObject.AddComponent<Animator>();
            return coins;
        }

        public static SlidingStore Sliding()
        {
            SlidingStore sliding = new GameObject("Sliding Store").AddComponent<SlidingStore>();
            // Items are 5 apart, and the row moves at speed 10.
            sliding.itemsSpacing = 5f;
            sliding.movingSpeed = 10f;
            return sliding;
        }

        /// <summary>A swipe to the left shows the next item, to the right the previous one.</summary>
        public static ScreenInputManager Swipes(SlidingStore _sliding)
        {
            ScreenInputManager swipes = new GameObject("Swipes Manager").AddComponent<ScreenInputManager>();
            swipes.onSwipeLeft.AddListener(_sliding.GoRight);
            swipes.onSwipeRight.AddListener(_sliding.GoLeft);
            return swipes;
        }
    }
}
