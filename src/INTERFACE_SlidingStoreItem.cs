/// <summary>
/// The component of a SlidingStore item's prefab that the store drives.
/// </summary>
public interface INTERFACE_SlidingStoreItem
{
    void Initialize();
    void SetID(int id);
    void Select();
    void Deselect();
}
