/*
 * Keeps the coin balance in a persistent singleton. The value is held as a string and saved to or
 * loaded from a file under the persistent data path.
 */
using UnityEngine;
using CylaLin;

public class CoinsStorage : MonoBehaviour {

	public string filename = "coinsdata";

	private string coinsAmount = "0";

	public static CoinsStorage instance;

	private void Awake() {
		// The first instance survives scene loads and loads the saved balance. Any later copy
		// destroys itself.
		if ( instance == null ) {
			instance = this;
			DontDestroyOnLoad( gameObject );
			Load();
		} else {
			DestroyImmediate( gameObject );
		}
	}

	/// <summary>
	/// Subtracts and saves at once, with no clamping. The caller in ChickenDetailsView checks the
	/// balance first.
	/// </summary>
	public void SpendCoins( int _coinsToSpend ) {
		int coins = GetCoins();
		coins -= _coinsToSpend;
		SetCoins( coins );
		Save();
	}

	public int GetCoins() {
		int coins = 0;
		// Text that does not parse gives 0.
		int.TryParse( coinsAmount, out coins );
		return coins;
	}

	public void SetCoins( int _value ) {
		coinsAmount = _value.ToString();
	}

	/// <summary>
	/// The total is clamped at zero: 30 plus -50 gives 0. This does not save.
	/// </summary>
	public void AddCoins( int _value ) {
		int coins = GetCoins();
		coins += _value;
		if ( coins < 0 ) {
			coins = 0;
		}
		SetCoins( coins );
	}
	
	public void Save() {
		Serializer.Serialize<CoinsSerializableData>( new CoinsSerializableData() {
			value = coinsAmount
		}, Application.persistentDataPath + "/" + filename);
	}

	public void Load() {
		CoinsSerializableData data = Serializer.Deserialize<CoinsSerializableData>( Application.persistentDataPath + "/" + filename);
		// With no saved data the balance starts at 0.
		if (data != null) {
			coinsAmount = data.value;
		} else {
			coinsAmount = "0";
		}
	}
	
	public static void Create() {
		if ( instance == null ) {
			GameObject gameObject = new GameObject("Coins Storage");
			gameObject.AddComponent<CoinsStorage>();
		}
	}

}
