// "GameMode scene", where the Home and main-menu buttons lead (Scenes.GameMode): the main menu with
// its coins (MainMenuCoins), the endless game's button (EndlessGameButton), a button for each
// mode, each loading its scene by name (LoadSpecificScene), and the gamble ribbon (GambleRibbon).
namespace Host
{
    using UnityEngine;

    public static partial class GameScenes
    {
        public static void GameModeScene()
        {
            Camera camera = MainCamera();
            Object.Instantiate(Prefabs.transitionController);
            GameObject buttons = new GameObject("Buttons Manager");
            buttons.AddComponent<Button3DManager>();

            GameObject menu = new GameObject("Main Menu");
            MainMenuCoins coins = menu.AddComponent<MainMenuCoins>();
            coins.coinsTextMesh = Prefabs.Child(menu, "Coins").AddComponent<TextMesh>();
            coins.coinsUIMeshRenderer = coins.coinsTextMesh.gameObject.AddComponent<MeshRenderer>();
            coins.coinIconSpriteRenderer = Prefabs.Child(menu, "Coin Icon").AddComponent<SpriteRenderer>();
            coins.cameraAnimation = camera.gameObject.AddComponent<Animation>();

            GameObject endless = Prefabs.Child(menu, "Endless Game Button");
            EndlessGameButton endlessButton = endless.AddComponent<EndlessGameButton>();
            endlessButton.lockedGraphics = Prefabs.Child(endless, "Locked");
            endlessButton.defaultGraphics = Prefabs.Child(endless, "Default");
            endlessButton.popupAnimationComponent = endless.AddComponent<Animation>();
            CameraTwoKeyAnimator cameraAnimator = endlessButton.cameraAnimator = menu.AddComponent<CameraTwoKeyAnimator>();
            cameraAnimator.targetCamera = camera;
            cameraAnimator.firstKey = new CameraKey { position = camera.transform.position, size = camera.orthographicSize };
            cameraAnimator.secondKey = new CameraKey { position = camera.transform.position + Vector3.up * 5f, size = camera.orthographicSize };

            // Back to the adventure title as the game's other ways back go, through Modules.
            Prefabs.Button3D(menu, "Adventure", () => Modules.instance.InstantiateTransitionBackToAdventure()).transform.position = new Vector3(0f, 1f, 0f);
            ModeButton(endless, "Arcade", "ArcadeLevelsStore", new Vector3(0f, -1f, 0f));

            // The map's ribbon with the gamble machine's button; its Awake hides the button.
            GameObject ribbon = Prefabs.Child(menu, "Gamble Ribbon");
            ribbon.SetActive(false);
            GambleRibbon gamble = ribbon.AddComponent<GambleRibbon>();
            gamble.buttonsManagerObject = buttons;
            gamble.gambleButtonObject = Prefabs.Button3D(ribbon, "Gamble", gamble.OnGambleButton).gameObject;
            gamble.gambleButtonObject.transform.position = new Vector3(0f, -3f, 0f);
            ribbon.SetActive(true);
        }

        static void ModeButton(GameObject parent, string name, string scene, Vector3 position)
        {
            LoadSpecificScene loader = parent.AddComponent<LoadSpecificScene>();
            loader.sceneName = scene;
            Prefabs.Button3D(parent, name, loader.LoadScene).transform.position = position;
        }
    }
}
