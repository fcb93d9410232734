/*
 * Runs the settings panel. The first instance registers itself as the static instance. Hiding the
 * panel first locks every sub-setting, then triggers the "hide" animation. OnFadedOut runs the
 * OnDestroy callback and then destroys the panel's object. Tapping a hidden cheat button five
 * times opens the cheat console.
 */
using UnityEngine;

namespace SettingsMenu {
	public class SettingsMenu : MonoBehaviour {

		/// <summary>
		/// Only the first panel to wake sets this, and nothing here clears it when that panel is
		/// destroyed.
		/// </summary>
		public static SettingsMenu instance;

		public GameObject cheatConsole;
		public GameObject[] settings;
		public Animator animatorComponent;

		private SettingsMenuDelegate onDestroy;
		private int cheatCounter = 0;
		/// <summary>
		/// For example, taps one to four only raise the counter; the fifth tap reaches 5, resets
		/// the counter to 0 and shows the console.
		/// </summary>
		private int cheatCountLimit= 5;

		public SettingsMenuDelegate OnDestroy {
			get { return onDestroy; }
			set { onDestroy = value; }
		}

		private void Awake() {
			Singleton ();			
		}

		private void Singleton() { 
			if (instance == null) {
				instance = this; 
			}
		}

		/// <summary>
		/// Controls are locked before the animation starts, so settings cannot be toggled while the
		/// panel is fading out.
		/// </summary>
		public void HideMenu() {
			PlayButtonSound ();
			SetControlEnabled (false);
			PlayHidingAnimation ();
		}

		private void PlayButtonSound() {
			if (AudioController.instance != null) {
				AudioController.instance.PlayUIButtonClick ();
			}
		}

		public void OnFadedOut(){
			CallOnDestroyDelegate ();
			DestroyMenu ();
		}
			
		private void PlayHidingAnimation() {
			animatorComponent.SetTrigger ("hide");
		}

		/// <summary>
		/// Entries without an ISubSettings component are skipped without error.
		/// </summary>
		public void SetControlEnabled(bool _enabled) {
			foreach (GameObject setting in settings) {
				ISubSettings subSetting = setting.GetComponent<ISubSettings> ();

				if (subSetting != null) {
					if (_enabled) {
						subSetting.EnableControl ();
					} else {
						subSetting.DisableControl ();
					}
				}
			}
		}

		/// <summary>
		/// Runs before DestroyMenu, so listeners are notified while the panel's object still
		/// exists.
		/// </summary>
		private void CallOnDestroyDelegate() {
			if (onDestroy != null) {
				onDestroy ();
			}
		}

		private void DestroyMenu() {
			Destroy (gameObject);
		}

		public void OnCheatButton() {
			if (AudioController.instance != null) {
				AudioController.instance.PlayTutorialTap ();
			}
				
			cheatCounter++;

			if (cheatCounter >= cheatCountLimit) {
				if (AudioController.instance != null) {
					AudioController.instance.PlayArcadeButtonUnlocking ();
				}
						
				cheatCounter = 0;
				cheatConsole.SetActive (true);
			}
		}
	}
}
