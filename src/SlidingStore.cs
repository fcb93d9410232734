using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A row of store items in the 3D scene with one selected at a time. The selected item eases to
/// the store's position and its neighbours line up beside it; swipes move the selection one item.
/// </summary>
public class SlidingStore : MonoBehaviour
{
    public static SlidingStore instance;

    /// <summary>
    /// Set in the inspector, or by CharactersStorage in its Awake.
    /// </summary>
    public SlidingStoreItem[] items;
    /// <summary>
    /// Distance along x between neighbouring items.
    /// </summary>
    public float itemsSpacing;
    /// <summary>
    /// Share of the remaining way the items move each second; 10 at 60 fps closes about 1/6 of it
    /// per frame.
    /// </summary>
    public float movingSpeed;
    /// <summary>
    /// Raised when a swipe changes the selected item, not at the end of the row.
    /// </summary>
    public UnityEvent onChangeIndex;

    int currentIndex;
    bool isBuilt;

    void Awake()
    {
        Singleton();
    }

    void Singleton()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// Built in Start, after every Awake, so CharactersStorage has filled items and the stores'
    /// singletons that the items register with exist.
    /// </summary>
    void Start()
    {
        BuildItems();
    }

    void BuildItems()
    {
        for (int i = 0; i < items.Length; ++i)
        {
            GameObject _object = Instantiate(items[i].prefab, transform);
            items[i].Set_Prefab_For_Item(_object);
            items[i].SetID(i);
            items[i].SetPosition(GetItemPosition(i));
            items[i].InitializePrefab();
        }

        isBuilt = true;

        items[currentIndex].SelectPrefab();
        items[currentIndex].IsSelected = true;
    }

    /// <summary>
    /// Places the store on an item at once, as when the store opens on a bookmarked character.
    /// Before the items are built it only picks the item that starts selected.
    /// </summary>
    public void GoToIndex(int index)
    {
        if (!isBuilt)
        {
            currentIndex = index;
            return;
        }

        ChangeIndex(index);

        for (int i = 0; i < items.Length; ++i)
        {
            items[i].SetPosition(GetItemPosition(i));
        }
    }

    public int GetCurrentIndex()
    {
        return currentIndex;
    }

    /// <summary>
    /// Selects the item on the left, the previous one.
    /// </summary>
    public void GoLeft()
    {
        if (currentIndex > 0)
        {
            ChangeIndex(currentIndex - 1);
            onChangeIndex.Invoke();
        }
    }

    /// <summary>
    /// Selects the item on the right, the next one.
    /// </summary>
    public void GoRight()
    {
        if (currentIndex < items.Length - 1)
        {
            ChangeIndex(currentIndex + 1);
            onChangeIndex.Invoke();
        }
    }

    void ChangeIndex(int _index)
    {
        items[currentIndex].DeselectPrefab();
        items[currentIndex].IsSelected = false;

        currentIndex = _index;

        items[currentIndex].SelectPrefab();
        items[currentIndex].IsSelected = true;
    }

    /// <summary>
    /// The selected item sits on the store's position; an item's offset shifts it along the row.
    /// </summary>
    Vector3 GetItemPosition(int _index)
    {
        return transform.position + Vector3.right * (itemsSpacing * (_index - currentIndex) + items[_index].offset);
    }

    void Update()
    {
        for (int i = 0; i < items.Length; ++i)
        {
            items[i].SetPosition(Vector3.Lerp(items[i].GetPosition(), GetItemPosition(i), Time.deltaTime * movingSpeed));
        }
    }
}
