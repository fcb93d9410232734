namespace SettingsMenu {
	/// <summary>
	/// A panel of the settings menu; the menu turns its buttons off while it hides.
	/// </summary>
	public interface ISubSettings {
		void EnableControl();
		void DisableControl();
	}
}
