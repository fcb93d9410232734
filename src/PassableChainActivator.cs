/*
 * Staggered reveal of the passable store's controls. Awake hides all six objects and reads from
 * saved statistics whether hardcore mode is unlocked. The Start coroutine then shows them in timed
 * groups and finally destroys this object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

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
		HideAll();
		GetHardcoreUnlocked();
	}
	private void GetHardcoreUnlocked()
	{
		StatisticsSerializableData data = PlayerStatistics.GetData();
		if (data != null)
		{
			// With no saved data the flag stays false and the hard button never appears.
			isHardcoreUnlocked = data.IsHardcoreModeUnlocked();
		}
	}
	private void HideAll()
	{
		hardButton.SetActive(false);
		homeButton.SetActive(false);
		coinsLabel.SetActive(false);
		numberOfPagesLabel.SetActive(false);
		leftArrow.SetActive(false);
		rightArrow.SetActive(false);
	}
	private void Start()
	{
		StartCoroutine(Coroutine_ChainActivation());
	}
	private IEnumerator Coroutine_ChainActivation()
	{
		// When unlocked, the hard button appears at 0.2 s, pages and arrows at 0.3 s, and home and
		// coins at 0.4 s; without the unlock each group comes 0.2 s sooner.
		if (isHardcoreUnlocked)
		{
			yield return new WaitForSeconds(0.2f);
			hardButton.SetActive(true);
		}
		yield return new WaitForSeconds(0.1f);
		numberOfPagesLabel.SetActive(true);
		leftArrow.SetActive(true);
		rightArrow.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		homeButton.SetActive(true);
		coinsLabel.SetActive(true);
		Destroy(gameObject);
		yield return null;
	}
}
