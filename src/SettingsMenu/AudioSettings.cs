/*
 * Keeps two sound toggles, sound effects and music, in step with the shared AudioController. Each
 * toggle is a pair of GameObjects, and exactly one of each pair is shown. Clicks are ignored while
 * controls are disabled. When the controller is missing or destroyed, clicks do nothing and both
 * toggles show their enabled object.
 */
using UnityEngine;

namespace SettingsMenu {
	public class AudioSettings : MonoBehaviour, ISubSettings {

		public GameObject buttonSfx;
		public GameObject buttonSfxDisabled;

		public GameObject buttonMusic;
		public GameObject buttonMusicDisabled;

		/// <summary>
		/// Starts true so the buttons respond until the parent menu calls DisableControl.
		/// </summary>
		private bool isEnabled = true;

		public void DisableControl() {
			isEnabled = false;
		}

		public void EnableControl() {
			isEnabled = true;
		}

		/// <summary>
		/// Sets the button visuals from the controller's current state before the first frame, so
		/// the menu opens already matching the settings.
		/// </summary>
		private void Awake() {
			ProcessSfxButton();
			ProcessMusicButton();
		}

		public void OnSfxButton() {
			if (isEnabled) {
				PlayButtonSound ();

				if (AudioController.instance != null) {
					// Flips the controller's current state instead of keeping a local copy, so the
					// button always agrees with what the controller reports.
					bool value = !AudioController.instance.IsSfxEnabled ();
					AudioController.instance.ConfigureSfx (value);
					ProcessSfxButton ();
				}
			}
		}

		public void OnMusicButton() {
			if (isEnabled) {
				PlayButtonSound ();

				if (AudioController.instance != null) {
					bool value = !AudioController.instance.IsMusicEnabled ();
					AudioController.instance.ConfigureMusic (value);
					ProcessMusicButton ();
				}
			}
		}
			
		private AudioSerializableData GetSavedData() {
			AudioSerializableData data = AudioSerializableData.Load ();

			if (data == null) {
				data = new AudioSerializableData ();
				data.isMusicEbabled	= true;
				data.isSfxEnabled	= true;
				AudioSerializableData.Save (data);
			}

			return data;
		}

		private void ProcessSfxButton() {
			//we use this check, cause we initialize the class on scene loading
			buttonSfx.SetActive (IsSfxEnabled ());
			buttonSfxDisabled.SetActive (!IsSfxEnabled ());

		}

		private void ProcessMusicButton() {
			//we use this check, cause we initialize the class on scene loading
			buttonMusic.SetActive (IsMusicEnabled ());
			buttonMusicDisabled.SetActive (!IsMusicEnabled ());
		}

		private bool IsSfxEnabled() {
			// Unity's implicit bool test treats a destroyed controller like null, so the result is
			// true and the enabled object is shown.
			return !AudioController.instance || AudioController.instance.IsSfxEnabled ();
		}

		private bool IsMusicEnabled() {
			return !AudioController.instance || AudioController.instance.IsMusicEnabled ();
		}

		private void PlayButtonSound() {
			if (AudioController.instance != null) {
				AudioController.instance.PlayUIButtonClick ();
			}
		}
	}
}
