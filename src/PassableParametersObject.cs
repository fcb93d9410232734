using UnityEngine;

/// <summary>
/// Coin counter for a level. coinsLeft starts at amountOfCoins and is clamped so it never goes
/// below zero.
/// </summary>
public class PassableParametersObject : MonoBehaviour
{
	public static PassableParametersObject instance;
	public int amountOfCoins;
	private int coinsLeft;
	public bool isFinished;
	public int CoinsLeft
	{
		get
		{
			return this.coinsLeft;
		}
	}

	private void Awake()
	{
		PassableParametersObject.instance = this;
		this.coinsLeft = this.amountOfCoins;
	}

	public void DecreaseCoins()
	{
		this.coinsLeft--;
		if (this.coinsLeft < 0)
		{
			this.coinsLeft = 0;
		}
	}
}
