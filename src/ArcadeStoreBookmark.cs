/*
 * Keeps one object that lasts across scene loads and holds an item index and an item count.
 * Creating a bookmark first destroys any existing one at once, so the new component's Awake finds
 * no instance and registers itself. A duplicate that appears any other way destroys itself.
 */
using UnityEngine;

public class ArcadeStoreBookmark : MonoBehaviour
{
    public static ArcadeStoreBookmark instance;

    public int item;
    public int length;

    public static void CreateArcadeStoreBookmark(int _currentItemIndex, int _itemsLength)
    {
        if (instance != null)
        {
            DestroyImmediate(instance.gameObject);
        }

        var bookmark = new GameObject("Bookmark arcade store").AddComponent<ArcadeStoreBookmark>();
        bookmark.item = _currentItemIndex;
        bookmark.length = _itemsLength;
    }

    void Awake()
    {
        if (instance != null)
        {
            DestroyImmediate(base.gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(base.gameObject);
        }
    }
}
