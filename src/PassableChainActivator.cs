using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Staggers the menu controls in. The hard button appears at 0.2 s, only if hardcore is unlocked.
/// The page label and arrows follow 0.1 s later, then home and coins 0.1 s after that, and the
/// helper removes itself.
/// </summary>
public class PassableChainActivator : MonoBehaviour
{
	public GameObject hardButton;
	public GameObject homeButton;
	public GameObject coinsLabel;
	public GameObject numberOfPagesLabel;
	public GameObject leftArrow;
	public GameObject rightArrow;
	private bool isHardcoreUnlocked;
	private void Awake()
	{
		// Hidden in Awake so none of them flash on the first frame before the coroutine starts.
		this.HideAll();
		this.GetHardcoreUnlocked();
	}
	private void GetHardcoreUnlocked()
	{
		StatisticsSerializableData data = PlayerStatistics.GetData();
		// If there are no statistics, hard mode stays locked.
		if (data != null)
		{
			this.isHardcoreUnlocked = data.IsHardcoreModeUnlocked();
		}
	}
	private void HideAll()
	{
		this.hardButton.SetActive(value: false);
		this.homeButton.SetActive(value: false);
		this.coinsLabel.SetActive(value: false);
		this.numberOfPagesLabel.SetActive(value: false);
		this.leftArrow.SetActive(value: false);
		this.rightArrow.SetActive(value: false);
	}
	private void Start()
	{
		base.StartCoroutine(this.Coroutine_ChainActivation());
	}
	private IEnumerator Coroutine_ChainActivation()
	{
		if (this.isHardcoreUnlocked)
		{
			yield return new WaitForSeconds(0.2f);
			this.hardButton.SetActive(value: true);
		}
		yield return new WaitForSeconds(0.1f);
		this.numberOfPagesLabel.SetActive(value: true);
		this.leftArrow.SetActive(value: true);
		this.rightArrow.SetActive(value: true);
		yield return new WaitForSeconds(0.1f);
		this.homeButton.SetActive(value: true);
		this.coinsLabel.SetActive(value: true);
		UnityEngine.Object.Destroy(base.gameObject);
		yield return null;
	}
}
