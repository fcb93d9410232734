/*
 * Per-level coin counter: Awake copies amountOfCoins into coinsLeft, and DecreaseCoins lowers it
 * by one, never below zero.
 */
using UnityEngine;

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
			return coinsLeft;
		}
	}

	private void Awake()
	{
		instance = this;
		coinsLeft = amountOfCoins;
	}

	public void DecreaseCoins()
	{
		coinsLeft--;
		if (coinsLeft < 0)
		{
			coinsLeft = 0;
		}
	}
}
