/*
 * One press plays a click and raises onButtonEvent, then further presses are ignored until
 * OnVideoClosed re-enables the button. OnVideoEnd grants 100 coins, saves them and destroys the
 * button.
 */
using UnityEngine;
using CylaLin.GameEvents;

public class RewardedVideoButton : MonoBehaviour {
	bool _enabled = true;
	public GameEvent onButtonEvent;

	public void OnButton () {
		if (_enabled) {
			if (AudioController.instance != null) AudioController.instance.PlayUIButtonClick ();
			onButtonEvent.OnEvent ();
			_enabled = false;
		}
	}

	public void OnVideoEnd () {
        Modules.instance.InstantiateCoinsForVideoPopup();
        if (CoinsStorage.instance != null)
        {
            CoinsStorage.instance.AddCoins(100);
            CoinsStorage.instance.Save();
        }
        Destroy(gameObject);
    }

	public void OnVideoClosed () {
		_enabled = true;
	}
	
}
