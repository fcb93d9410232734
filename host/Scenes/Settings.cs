// Scenes of the settings part. Neither is in the build list: the settings menu opens over the nav
// menus, and the region, layout and quality parts sit in the menu and level scenes that other parts
// build; tests register these scenes themselves.
namespace Host
{
    using CylaLin;
    using UnityEngine;

    public static partial class GameScenes
    {
        /// <summary>A menu whose Settings button opens the menu as the nav menus do, with the least of
        /// Modules, billing, services and coins that the settings and cheats reach.</summary>
        public static void SettingsOpener()
        {
            MainCamera();
            Object.Instantiate(Prefabs.audioController);
            Prefabs.Fill(new GameObject("Modules").AddComponent<Modules>());
            new GameObject("Billing Manager").AddComponent<BillingManager>();
            new GameObject("Services Manager").AddComponent<ServicesManager>();
            new GameObject("Coins Storage").AddComponent<CoinsStorage>();
            Prefabs.Button(new GameObject("Nav Menu"), "Settings", () => Modules.instance.InstantiateSettingsMenu());
        }

        /// <summary>An arcade corner with the region's logo and fonts, the level label, a point placed
        /// per aspect ratio, the camera sized to the screen, the optimizers, and the quality controller
        /// that the scene controller tweaks when the scene is left.</summary>
        public static void RegionLayoutQuality()
        {
            Camera camera = MainCamera();
            var size = camera.gameObject.AddComponent<AspectRatioCameraSize>();
            size.cam = camera;
            size.autoStart = true;
            size.desiredSize = 9f;
            new GameObject("Region Emulator").AddComponent<RegionEmulator>();
            GameObject logo = new GameObject("Logo");
            logo.AddComponent<RegionBasedGameObject>().objects = new[]
            {
                RegionObject(logo, RegionLanguage.English), RegionObject(logo, RegionLanguage.Russian), RegionObject(logo, RegionLanguage.EasyChinese)
            };

            GameObject hud = new GameObject("HUD");
            hud.AddComponent<Canvas>();
            var fonts = hud.AddComponent<TextFontException>();
            fonts.textComponent = Prefabs.Label(hud, "Title");
            fonts.exceptions = new[]
            {
                new FontException { language = RegionLanguage.Russian, font = new Font { name = "Cyrillic" } },
                new FontException { language = RegionLanguage.EasyChinese, font = new Font { name = "Chinese" } }
            };
            var level = hud.AddComponent<LevelNameLabelIndex>();
            level.textComponent = Prefabs.Label(hud, "Level Name");
            var point = Prefabs.Child(hud, "Pause Point").AddComponent<PositionDependAspect>();
            point.ratio_16x9 = new Vector3(4f, 8f, 0f);
            point.ratio_18x9 = new Vector3(4f, 9f, 0f);
            point.ratio_4x3 = new Vector3(3f, 6f, 0f);

            GameObject chicken = new GameObject("Chicken");
            var avatar = chicken.AddComponent<AvatarOptimizer>();
            avatar.avatarElements = new[] { chicken.AddComponent<MeshRenderer>() };
            avatar.shadowBox = Prefabs.Child(chicken, "Shadow Box");
            GameObject coin = new GameObject("Coin");
            var coinOptimizer = coin.AddComponent<CoinOptimizer>();
            coinOptimizer.coin = coin.AddComponent<MeshRenderer>();
            coinOptimizer.materialHigh = new Material { name = "Coin High" };
            coinOptimizer.materialLow = new Material { name = "Coin Low" };
            new GameObject("Egg").AddComponent<EggOptimizer>();
            GameObject ground = new GameObject("Ground");
            ground.AddComponent<LevelMeshOptimizer>().meshRenders = new[] { ground.AddComponent<MeshRenderer>() };
            QualityMaterials(new GameObject("Hills"), true);
            GameObject sun = new GameObject("Directional Light");
            sun.AddComponent<LightOptimizer>().lightComponent = sun.AddComponent<Light>();

            new GameObject("Gameplay Data").AddComponent<GameplayData>();
            new GameObject("Procedures").AddComponent<Procedures>();
            new GameObject("Scene Controller").AddComponent<EndlessSceneController>();
            Object.Instantiate(Prefabs.qualityController);
            Object.Instantiate(Prefabs.transitionController);
        }

        static RegionGameObject RegionObject(GameObject parent, RegionLanguage language)
        {
            return new RegionGameObject { name = language.ToString(), language = language, gameObject = Prefabs.Child(parent, "Logo " + language) };
        }

        /// <summary>A mesh whose material (named "Hills LEVEL") follows the quality level; with
        /// shadowsFromGood its shadows are on from "Good" up.</summary>
        static void QualityMaterials(GameObject go, bool shadowsFromGood)
        {
            var optimizer = go.AddComponent<MaterialAndShadowsOptimizer>();
            optimizer.meshRenderer = new[] { go.AddComponent<MeshRenderer>() };
            optimizer.fastest = Preset("Fastest", false);
            optimizer.fast = Preset("Fast", false);
            optimizer.simple = Preset("Simple", false);
            optimizer.good = Preset("Good", shadowsFromGood);
            optimizer.beautiful = Preset("Beautiful", shadowsFromGood);
            optimizer.fantastic = Preset("Fantastic", shadowsFromGood);
        }

        static RendererQualityLevel Preset(string name, bool shadows)
        {
            return new RendererQualityLevel { material = new Material { name = "Hills " + name }, castShadows = shadows, recieveShadows = shadows };
        }
    }
}
