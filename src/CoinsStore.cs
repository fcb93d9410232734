/*
 * Runs the coin store screen. Awake reads and then destroys the CoinsStoreMessage, so the store
 * remembers which screen opened it. The back button or Escape returns there, or else to the
 * current game mode's store, or else to the mode menu. Start shows the balance. Buttons A and B
 * feed a rolling eight-letter buffer that is checked against three sequences: one adds 5000 coins,
 * one plays a sound and one adds 1000 eggs.
 */
using UnityEngine;

public class CoinsStore : MonoBehaviour {

	public static CoinsStore instance;

	public AlignWithTextMeshTwoPoint eggsAlignmentComponent;
	public TextMesh coinsLabel;
	public ScreenInputManager screenInputManager;

	public string cheatcode;

	private CoinsStoreEntry entry = CoinsStoreEntry.None;

	private void Awake() {
		// Order matters: the entry must be read before the message object is destroyed.
		Singleton();
		ProcessEntryMessage();
		DestroyEntryMessage();
	}

	private void Singleton() {
		if ( instance == null ) {
			instance = this;
		} else {
			DestroyImmediate( gameObject );
		}
	}

	private void ProcessEntryMessage() {
		if ( CoinsStoreMessage.instance != null ) {
			entry = CoinsStoreMessage.instance.entry;
		}
	}

	private void DestroyEntryMessage() {
		if ( CoinsStoreMessage.instance != null ) {
			Destroy( CoinsStoreMessage.instance.gameObject );
		}
	}

	private void Start() {
		UpdateCoinsLabelValue();
		SendAnalytics();
	}

	public void UpdateCoinsLabelValue() {
		if ( CoinsStorage.instance != null ) {
			coinsLabel.text = CoinsStorage.instance.GetCoins().ToString();
			eggsAlignmentComponent.Align();
		}
	}

	private void SendAnalytics() {
	}

	public void PlaySwipeSound() {
		if ( AudioController.instance != null ) {
			AudioController.instance.PlayCoinsStoreSwipe();
		}
	}

	public void OnBackButton() {
		// Ignored while a purchase popup is open.
		if ( PurchasingProcessPopup.instance == null ) {
			PlayButtonSound();
			LoadSceneUsingEntryMessage();
		}
	}

	private void PlayButtonSound() {
		AudioController.instance.PlayUIButtonClick();
	}

	private void LoadSceneUsingEntryMessage() {
		// An entry of None or any value without a case falls through to
		// LoadSceneUsingGameModeMessage.
		switch( entry ) {
			case CoinsStoreEntry.ArcadeLevelsStore: {
				TransitionController.Instance.SwitchScene( Scenes.ArcadeLevelsStore );
			}
			break;

			case CoinsStoreEntry.HardcoreLevelsStore: {
				TransitionController.Instance.SwitchScene( Scenes.HardcoreLevelsStore );
			}
			break;

			case CoinsStoreEntry.PassableLevelsStore: {
				TransitionController.Instance.SwitchScene( Scenes.EasyLevelsStore );
			}
			break;

			case CoinsStoreEntry.CharactersStore: {
				TransitionController.Instance.SwitchScene( Scenes.CharactersStore );
			}
			break;

			case CoinsStoreEntry.Gamble: {
				TransitionController.Instance.SwitchScene( Scenes.Gamble );
			}break;

			default: {
				LoadSceneUsingGameModeMessage();
			}
			break;
		}
	}

	private void LoadSceneUsingGameModeMessage() {
		if ( GameModeMessage.instance != null ) { 
			// Game modes other than Endless and Passable do not switch scenes.
			switch( GameModeMessage.instance.currentGameMode ) {
				case GameMode.Endless: {
					TransitionController.Instance.SwitchScene( Scenes.ArcadeLevelsStore );
				}break;

				case GameMode.Passable: {
					TransitionController.Instance.SwitchScene( Scenes.EasyLevelsStore );
				}break;
			}
		} else {
			TransitionController.Instance.SwitchScene( Scenes.GameMode );
		}
	}

	public void OnButtonA() {
		AddItemToCheatcode( 'a' );
	}

	public void OnButtonB() {
		AddItemToCheatcode( 'b' );
	}

	private void AddItemToCheatcode( char _character ) {
		cheatcode += _character.ToString();
		CheckCheatcode();
	}

	private void CheckCheatcode() {
		// Keeps only the last eight presses: a ninth letter drops the oldest, so the comparisons
		// always match against the most recent eight.
		if ( cheatcode.Length > 8 ) {
			cheatcode = cheatcode.Substring( 1 );
		}

		if ( cheatcode == "aabbabab" ) {
			OnCheatcodeEntered();
		}

		if ( cheatcode == "ababaabb" ) {
			OnAdsCheatEntered();
		}

		if ( cheatcode == "bbaababa" ) {
			OnEggsCheatEntered();
		}
	}

	private void OnCheatcodeEntered() {
		// Clearing the buffer stops one more press from matching the sequence again.
		cheatcode = string.Empty;
		if ( CoinsStorage.instance != null ) {
			CoinsStorage.instance.SetCoins( CoinsStorage.instance.GetCoins() + 5000 );
			CoinsStorage.instance.Save();
			UpdateCoinsLabelValue();
			AudioController.instance.PlayRewardCoinsEnd();
		}
	}

	private void OnAdsCheatEntered() {
		cheatcode = string.Empty;
		AudioController.instance.PlayAdvertHardmodeSound();
	}

	private void OnEggsCheatEntered() {
		cheatcode = string.Empty;
		if ( EggsStorage.instance != null ) {
			EggsStorage.instance.AddEggs( 1000 );
			EggsStorage.instance.Save();
			EggsUILabel.instance.UpdateLabel();
			AudioController.instance.PlayRewardCoinsEnd();
		}
	}

	private void Update() {
		PauseByEscape();
	}

	private void PauseByEscape() {
		if ( Input.GetKeyDown( KeyCode.Escape ) ) {
			OnBackButton();
		}
	}
}
