// The level stores: "PassableLevelsStore", "HardcoreLevelsStore" and "ArcadeLevelsStore".
namespace Host
{
    using CylaLin;
    using UnityEngine;
    using UnityEngine.Events;

    public static partial class GameScenes
    {
        /// <summary>A levels store: cards in pages of 2 x 4 that the camera follows, swipes and
        /// arrows between pages, the coins and home buttons, and the door to the other store.</summary>
        public static void LevelsStore(LevelsType type)
        {
            // Each levels store scene gets a new instance of the transition controller.
            Object.Instantiate(Prefabs.transitionController);
            GameObject pivot = new GameObject("Camera Pivot");
            Camera camera = MainCamera();
            // The camera is a child of the pivot, so moving the pivot moves the view; its x of 1.2
            // is the midpoint of -1 and 3.4, where the arrows, home and coins buttons sit.
            camera.transform.SetParent(pivot.transform);
            camera.transform.localPosition = new Vector3(1.2f, -3f, -10f);
            LevelsStoreCamera shake = camera.gameObject.AddComponent<LevelsStoreCamera>();
            shake.shakeAnimation = camera.gameObject.AddComponent<Animation>();

            PageViewer viewer = new GameObject("Page Viewer").AddComponent<PageViewer>();
            // PageViewer moves the pivot at speed 10, and its end-of-pages event shakes the
            // camera.
            viewer.followObject = pivot.transform;
            viewer.speedOfFollow = 10f;
            viewer.arrowLeft = StoreButton(pivot, "Arrow Left", -1f, -7.3f, viewer.GoLeft);
            viewer.arrowRight = StoreButton(pivot, "Arrow Right", 3.4f, -7.3f, viewer.GoRight);
            viewer.labelPages = Place(new GameObject("Pages"), pivot, 1.2f, -7.3f).AddComponent<TextMesh>();
            viewer.eventOnEndOfPages.AddListener(shake.ShakeCamera);

            LevelsStoreManager store = new GameObject("Levels Store Manager").AddComponent<LevelsStoreManager>();
            store.typeOfLevels = type;
            store.buttonsManager = new GameObject("Buttons Manager").AddComponent<Button3DManager>();
            store.screenInputManager = new GameObject("Touch Listener").AddComponent<ScreenInputManager>();
            // A swipe to the left goes to the next page and a swipe to the right to the previous
            // one.
            store.screenInputManager.onSwipeLeft.AddListener(viewer.GoRight);
            store.screenInputManager.onSwipeRight.AddListener(viewer.GoLeft);
            // The coins button's Coin Icon follows its label through AlignObjectWithTextMesh.
            store.coinsParentObject = StoreButton(pivot, "Coins", 3.4f, 1.5f, store.OnCoinsButton);
            store.coinsLabel = Prefabs.Child(store.coinsParentObject, "Coins Label").AddComponent<TextMesh>();
            store.coinsLabelAlignComponent = store.coinsParentObject.AddComponent<AlignObjectWithTextMesh>();
            store.coinsLabelAlignComponent.textMesh = store.coinsLabel;
            store.coinsLabelAlignComponent.alignedObject = Prefabs.Child(store.coinsParentObject, "Coin Icon").transform;
            GameObject home = StoreButton(pivot, "Home", -1f, 1.5f, store.OnGameModeButton);

            GameObject controllers = new GameObject("Scene Controller");
            controllers.AddComponent<SceneControllerLevelsStore>();
            PassableStoreSceneController controller = controllers.AddComponent<PassableStoreSceneController>();
            // The scene controller gets the GameObjects of the touch listener and the buttons
            // manager, not the components.
            controller.touchListener = store.screenInputManager.gameObject;
            controller.buttonsManager = store.buttonsManager.gameObject;

            GameObject instantiatorObject = new GameObject("Levels Store Instantiator");
            LevelsStoreInstantiator instantiator = instantiatorObject.AddComponent<LevelsStoreInstantiator>();
            instantiator.typeOfLevels = type;
            // Pages are 10 apart; two columns and four rows give 8 cards a page, spaced 2.4 across
            // and 2 down.
            instantiator.pageSpace = 10f;
            instantiator.columns = 2;
            instantiator.rows = 4;
            instantiator.horizontalSpace = 2.4f;
            instantiator.verticalSpace = 2f;
            instantiator.prefabOfItem = Prefabs.prefabOfItem(type);
            GameObject postprocess = new GameObject("Store Postprocess");
            // Arcade stops here: it gets the arcade postprocess, no door button and no chain
            // activator.
            if (type == LevelsType.Arcade)
            {
                instantiator.postprocessEvent.AddListener(postprocess.AddComponent<ArcadeLevelsStorePostProcess>().PostprocessItems);
                return;
            }
            instantiator.postprocessEvent.AddListener(postprocess.AddComponent<PassableLevelStorePostprocess>().PostprocessItems);
            // Hardcore gets a door to the easy store at the top centre and returns before the
            // chain activator.
            if (type == LevelsType.Hardcore)
            {
                // The button is made with no handler; the door component is then added and its
                // opener wired, since the door must exist before it can be the target.
                GameObject easy = StoreButton(pivot, "Easy", 1.2f, 1.5f, null);
                easy.GetComponent<Button3D>().onClick.AddListener(easy.AddComponent<EasyLevelsDoor>().OpenEasyLevelsStore);
                return;
            }
            GameObject hard = StoreButton(pivot, "Hard", 1.2f, 1.5f, null);
            hard.GetComponent<Button3D>().onClick.AddListener(hard.AddComponent<HardcoreLevelsDoor>().OpenHardcoreLevelsStore);
            // The controls come in one by one; its Awake hides them.
            GameObject chainObject = new GameObject("Chain Activator");
            // The object is inactive while its component is added and filled, because AddComponent
            // on an active object runs Awake at once, before the fields below are set; activating
            // it last runs Awake with every reference in place.
            chainObject.SetActive(false);
            PassableChainActivator chain = chainObject.AddComponent<PassableChainActivator>();
            chain.hardButton = hard;
            chain.homeButton = home;
            chain.coinsLabel = store.coinsParentObject;
            chain.numberOfPagesLabel = viewer.labelPages.gameObject;
            chain.leftArrow = viewer.arrowLeft;
            chain.rightArrow = viewer.arrowRight;
            chainObject.SetActive(true);
        }

        static GameObject StoreButton(GameObject pivot, string name, float x, float y, UnityAction onClick)
        {
            // Every store button becomes a child of the camera pivot at z 0, so it moves along
            // with the camera.
            return Place(Prefabs.Button3D(pivot, name, onClick).gameObject, pivot, x, y);
        }

        static GameObject Place(GameObject go, GameObject parent, float x, float y)
        {
            go.transform.SetParent(parent.transform);
            go.transform.localPosition = new Vector3(x, y, 0f);
            return go;
        }
    }
}
