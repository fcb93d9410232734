/*
 * Pause-style navigation popup that switches off gameplay input and the debrief screens' controls
 * while it exists, and routes its buttons to scene switches through TransitionController. Start
 * plays an entry sound and disables those controls. OnPopdown undoes this: it runs the onDestroy
 * callback, clears the static instance, re-enables controls and destroys the popup. The isActive
 * flag gates every button handler and is cleared while the settings ribbon is open. Scene-changing
 * handlers set Time.timeScale back to 1 because PauseButton sets it to 0 before spawning this
 * popup.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class NavigationPopup : MonoBehaviour, IDestroyingDelegate
{
	/// <summary>
	/// Set by the popup that runs Awake and cleared in OnPopdown; PauseButton checks it for null
	/// before pausing on Escape.
	/// </summary>
	public static NavigationPopup instance;
	public UnityEvent onDestroyed;
	public Animator animatorComponent;
	public GameObject settingsCanvasRibbon;
	/// <summary>
	/// Starts true and is false only between opening the settings ribbon and that ribbon's destroy
	/// callback; meanwhile Levels, Chickens, Settings, MainMenu and CloseNavigation return at once.
	/// </summary>
	private bool isActive = true;
	/// <summary>
	/// Set by whoever spawns the popup (PauseButton passes its unpause method) and invoked once in
	/// OnPopdown before the popup is destroyed.
	/// </summary>
	public Callback onDestroy { set; get; }
	private void Awake()
	{
		instance = this;
	}
	private void Start()
	{
		this.PlayTransitionInSound();
		this.DisableGameControl();
	}
	private void DisableGameControl()
	{
		this.DisableGameplayControl();
		this.DisablePassableLiteControl();
		this.DisableEndlessLiteControl();
	}
	private void DisableGameplayControl()
	{
		Debug.Log(message: "DISABLE");
		if (MobileUserInput.instance != null)
		{
			MobileUserInput.instance.gameObject.SetActive(value: false);
		}
		if (StandaloneUserInput.instance != null)
		{
			StandaloneUserInput.instance.gameObject.SetActive(value: false);
		}
	}
	private void DisablePassableLiteControl()
	{
		if (DebriefPassableLite.instance != null)
		{
			DebriefPassableLite.instance.DisableControl();
		}
	}
	private void DisableEndlessLiteControl()
	{
		if (DebriefEndlessLite.instance != null)
		{
			DebriefEndlessLite.instance.DisableControl();
		}
	}
	private void EnableGameControl()
	{
		this.EnableGameplayControl();
		this.EnablePassableLiteControl();
		this.EnableEndlessLiteControl();
	}
	private void EnableGameplayControl()
	{
		if (MobileUserInput.instance != null)
		{
			MobileUserInput.instance.gameObject.SetActive(value: true);
		}
		if (StandaloneUserInput.instance != null)
		{
			StandaloneUserInput.instance.gameObject.SetActive(value: true);
		}
	}
	private void EnablePassableLiteControl()
	{
		if (DebriefPassableLite.instance != null)
		{
			DebriefPassableLite.instance.EnableControl();
		}
	}
	private void EnableEndlessLiteControl()
	{
		if (DebriefEndlessLite.instance != null)
		{
			DebriefEndlessLite.instance.EnableControl();
		}
	}
	public void Levels()
	{
		if (!this.isActive)
		{
			return;
		}
		Time.timeScale = 1f;
		this.LoadStoreUsingGameModeMessage();
		this.PlayButtonSound();
		Debug.Log(message: "levels");
	}
	/// <summary>
	/// Passable mode goes through OpenPassableLevelsStore, Endless goes to the arcade store, and no
	/// GameModeMessage falls back to the mode scene; any other mode value switches no scene.
	/// </summary>
	private void LoadStoreUsingGameModeMessage()
	{
		if (GameModeMessage.instance != null)
		{
			if (GameModeMessage.instance.currentGameMode == GameMode.Passable)
			{
				this.OpenPassableLevelsStore();
			}
			else if (GameModeMessage.instance.currentGameMode == GameMode.Endless)
			{
				TransitionController.Instance.SwitchScene(Scenes.ArcadeLevelsStore);
			}
		}
		else
		{
			TransitionController.Instance.SwitchScene(Scenes.GameMode);
		}
	}
	/// <summary>
	/// The bookmark's isHardMode picks the hard or easy store; without a bookmark it falls back to
	/// the game mode scene.
	/// </summary>
	private void OpenPassableLevelsStore()
	{
		if (PassableStoreBookmark.instance != null)
		{
			if (PassableStoreBookmark.instance.isHardMode)
			{
				TransitionController.Instance.SwitchScene(Scenes.HardcoreLevelsStore);
			}
			else
			{
				TransitionController.Instance.SwitchScene(Scenes.EasyLevelsStore);
			}
		}
		else
		{
			TransitionController.Instance.SwitchScene(Scenes.GameMode);
		}
	}
	public void Chickens()
	{
		if (!this.isActive)
		{
			return;
		}
		Time.timeScale = 1f;
		TransitionController.Instance.SwitchScene(Scenes.CharactersStore);
		this.PlayButtonSound();
		Debug.Log(message: "Chickens");
	}
	private void Update()
	{
		this.PauseByEscape();
	}
	/// <summary>
	/// Escape goes through the same isActive gate as the close button, so it does nothing while
	/// settings are open.
	/// </summary>
	private void PauseByEscape()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.CloseNavigation();
		}
	}
	public void Settings()
	{
		if (!this.isActive)
		{
			return;
		}
		this.ShowSettingsRibbon();
		this.PlayButtonSound();
		Debug.Log(message: "Settings");
	}
	private void ShowSettingsRibbon()
	{
		this.DisableControl();
		// Controls come back only if the ribbon prefab carries an IDestroyingDelegate; without
		// one, isActive stays false.
		GameObject ribbon = UnityEngine.Object.Instantiate(this.settingsCanvasRibbon, Vector3.zero, Quaternion.identity);
		IDestroyingDelegate destroyingDelegate = ribbon.GetComponent<IDestroyingDelegate>();
		if (destroyingDelegate != null)
		{
			destroyingDelegate.onDestroy = new Callback(this.EnableControl);
		}
	}
	private void DisableControl()
	{
		this.isActive = false;
	}
	private void EnableControl()
	{
		this.isActive = true;
	}
	public void MainMenu()
	{
		if (!this.isActive)
		{
			return;
		}
		// Unwarps any altered gameplay time before forcing the normal scale of 1.
		this.ResetGameplayTimescale();
		Time.timeScale = 1f;
		TransitionController.Instance.SwitchScene(Scenes.GameMode);
		this.PlayButtonSound();
		Debug.Log(message: "Main menu");
	}
	private void ResetGameplayTimescale()
	{
		if (Procedures.instance != null)
		{
			Procedures.instance.UnwarpWarpedTime();
		}
	}
	public void CloseNavigation()
	{
		if (!this.isActive)
		{
			return;
		}
		this.PlayButtonSound();
		// Only starts the closing animation; teardown is done by OnPopdown, not here.
		this.animatorComponent.SetTrigger("close");
	}
	public void OnPopdown()
	{
		if (this.onDestroy != null)
		{
			this.onDestroy();
		}
		// Cleared before destroying so that PauseButton can open a new popup on the next Escape.
		NavigationPopup.instance = null;
		this.EnableGameControl();
		UnityEngine.Object.Destroy(this.gameObject);
	}
	private void PlayButtonSound()
	{
		if (AudioController.instance != null)
		{
			AudioController.instance.PlayUIButtonClick();
		}
	}
	private void PlayTransitionInSound()
	{
		if (AudioController.instance != null)
		{
			AudioController.instance.PlayUITransitionWhoosh();
		}
	}
}
