// The settings prefabs: the settings menu that Modules instantiates (audio, ads, in-app and GDPR
// parts, the cheat button and its console), the settings ribbon of the stores and debriefs, the
// developers canvas of the "team" code, and the quality controller of the gameplay scenes.
namespace Host
{
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;
    using Menu = SettingsMenu;

    public static partial class Prefabs
    {
        /// <summary>The menu; "hide" ends in OnFadedOut. The cheat console is its hidden child.</summary>
        public static GameObject settingsMenu => Make("Settings Menu", root =>
        {
            root.AddComponent<Canvas>();
            var menu = root.AddComponent<Menu.SettingsMenu>();
            menu.animatorComponent = root.AddComponent<Animator>();
            Engine.AttachAnimationEvent(root, "hide", "OnFadedOut");
            GameObject ads = Child(root, "Ads Settings"), inApp = Child(root, "In-App Settings");
            var adsSettings = ads.AddComponent<Menu.AdsSettings>();
            adsSettings.NoAdsOfferPerfab = noAdsOfferPerfab;
            var gdpr = ads.AddComponent<GDPRSettings>();
            adsSettings.buttonNoAds = SettingsButton(ads, "No Ads", adsSettings.OnRemoveAdsButton);
            adsSettings.buttonRestore = SettingsButton(ads, "Restore Purchases", inApp.AddComponent<Menu.InAppSettings>().OnRestorePurchasesButton);
            adsSettings.buttonGDPR = gdpr.button = SettingsButton(ads, "GDPR", gdpr.OnGDPRButton);
            menu.settings = new[] { SoundToggles(root), ads, inApp };
            Button(root, "Back", menu.HideMenu);
            Button(root, "Cheat", menu.OnCheatButton);

            GameObject console = Child(root, "Cheat Console");
            var cheats = console.AddComponent<CheatConsole>();
            cheats.animationController = console.AddComponent<Animator>();
            cheats.field = Child(console, "Code").AddComponent<InputField>();
            cheats.outputLabel = Label(console, "Message");
            cheats.developersPrefab = developersPrefab;
            Button(console, "OK", cheats.OnCheat);
            console.SetActive(false);
            menu.cheatConsole = console;
        });

        /// <summary>The ribbon with the sound toggles that the stores, debriefs and navigation popup open.</summary>
        public static GameObject settingsRibbonPrefab => Make("Settings Ribbon", root =>
        {
            root.AddComponent<Canvas>();
            SoundToggles(root);
            Button(root, "Back", root.AddComponent<SettingsRibbon>().OnCloseButton);
        });

        public static GameObject optionsPrefab => settingsRibbonPrefab;

        public static GameObject settingsCanvasRibbon => settingsRibbonPrefab;

        /// <summary>The team canvas; "hide" ends in OnFadedOut.</summary>
        public static GameObject developersPrefab => Make("Developers Canvas", root =>
        {
            root.AddComponent<Canvas>();
            var canvas = root.AddComponent<DevelopersCanvas>();
            canvas.animatorController = root.AddComponent<Animator>();
            Engine.AttachAnimationEvent(root, "hide", "OnFadedOut");
            Button(root, "Close", canvas.OnCloseButton);
        });

        /// <summary>The sound part: each toggle shows its on or off button.</summary>
        static GameObject SoundToggles(GameObject parent)
        {
            GameObject go = Child(parent, "Audio Settings");
            var audio = go.AddComponent<Menu.AudioSettings>();
            audio.buttonSfx = SettingsButton(go, "Sfx", audio.OnSfxButton);
            audio.buttonSfxDisabled = SettingsButton(go, "Sfx Off", audio.OnSfxButton);
            audio.buttonMusic = SettingsButton(go, "Music", audio.OnMusicButton);
            audio.buttonMusicDisabled = SettingsButton(go, "Music Off", audio.OnMusicButton);
            return go;
        }

        static GameObject SettingsButton(GameObject parent, string name, UnityAction onClick)
        {
            return Button(parent, name, onClick).gameObject;
        }
    }
}
