/*
 * Persistent marker of the passable store position (item index, item count and hard mode) that
 * survives scene loads; NavigationPopup reads its isHardMode to pick a store.
 */
using UnityEngine;
using CylaLin;

public class PassableStoreBookmark : MonoBehaviour
{
	public static PassableStoreBookmark instance;
	public int item;
	public int length;
	public bool isHardMode;
	public static void CreatePassableStoreBookmark(int _currentItemIndex, bool _isHardMode, int _itemsLength)
	{
		if (PassableStoreBookmark.instance != null)
		{
			// Destroyed immediately so the old instance compares equal to null; the new
			// component's Awake, which runs inside AddComponent, then claims the static instance.
			UnityEngine.Object.DestroyImmediate(PassableStoreBookmark.instance.gameObject);
		}
		PassableStoreBookmark passableStoreBookmark = new GameObject("Bookmark passable store").AddComponent<PassableStoreBookmark>();
		passableStoreBookmark.item = _currentItemIndex;
		passableStoreBookmark.isHardMode = _isHardMode;
		passableStoreBookmark.length = _itemsLength;
	}

	private void Awake()
	{
		if (PassableStoreBookmark.instance == null)
		{
			PassableStoreBookmark.instance = this;
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
		}
		else
		{
			UnityEngine.Object.DestroyImmediate(gameObject);
		}
	}

	public void GoNextItem()
	{
		this.item++;
		// Clamps at length itself, not length minus one: with length 5, an item of 5 stays 5.
		if (this.item > this.length)
		{
			this.item = this.length;
		}
	}
}
