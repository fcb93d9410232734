/*
 * Abstract base component whose subclasses must implement switching their controls off and on.
 */
using UnityEngine;

namespace SettingsMenu
{
	public abstract class AbstractSettings : MonoBehaviour
	{
		public abstract void DisableControl();
		public abstract void EnableControl();
	}
}
