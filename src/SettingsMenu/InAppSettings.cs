/*
 * Gives a restore-purchases button that plays a click and asks the billing manager to restore
 * purchases. The press is ignored while the parent menu has disabled controls, and nothing happens
 * if the manager is missing.
 */
using UnityEngine;

namespace SettingsMenu {
	public class InAppSettings : MonoBehaviour, ISubSettings {

		private bool isEnabled = true;

		public void DisableControl() {
			isEnabled = false;
		}

		public void EnableControl() {
			isEnabled = true;
		}

		public void OnRestorePurchasesButton() {
			if (isEnabled) {
				PlayButtonSound ();

				if (CylaLin.BillingManager.instance != null) {
					CylaLin.BillingManager.instance.RestorePurchases ();
				}
			}
		}

		private void PlayButtonSound() {
			if (AudioController.instance != null) {
				AudioController.instance.PlayUIButtonClick ();
			}
		}
	}
}
