/*
 * Declares a delegate type that takes no parameters and returns nothing.
 */
namespace SettingsMenu {
	public delegate void SettingsMenuDelegate();
}
