/*
 * Serializable store entry that wraps a scene object and relays initialize, ID, select and
 * deselect calls to that object's INTERFACE_SlidingStoreItem component. Set_Prefab_For_Item must
 * run before those relays or ShowPrefab, because they use the stored object and component without
 * null checks. Position is also tracked here apart from the object.
 */
using UnityEngine;

[System.Serializable]
public class SlidingStoreItem
{
    public string name;
    public GameObject prefab;
    public float offset;

    private Vector3 position;
    private Vector3 positionTarget;
    private float movingSnapDistance;

    private GameObject localPrefab;
    private INTERFACE_SlidingStoreItem prefabItemComponent;

    public bool IsSelected { get; set; }

    /// <summary>
    /// Must be called only after Set_Prefab_For_Item has stored the component.
    /// </summary>
    public void InitializePrefab()
    {
        prefabItemComponent.Initialize();
    }
    public void SetID(int id)
    {
        prefabItemComponent.SetID(id);
    }
    public void SelectPrefab()
    {
        prefabItemComponent.Select();
    }
    public void DeselectPrefab()
    {
        prefabItemComponent.Deselect();
    }
    public void HidePrefab()
    {
        if(localPrefab != null)
            localPrefab.SetActive(false);
    }
    public void ShowPrefab()
    {
        localPrefab.SetActive(true);
    }
    public void Set_Prefab_For_Item(GameObject prefab)
    {
        localPrefab = prefab;
        prefabItemComponent = prefab.GetComponent<INTERFACE_SlidingStoreItem>();
    }
    public void SetPosition(Vector3 position)
    {
        // The position is stored even when no object is assigned yet, so GetPosition still returns
        // it.
        this.position = position;
        if (localPrefab != null)
            localPrefab.transform.position = position;
    }
    public void SetPositionTarget(Vector3 positionTarget)
    {
        this.positionTarget = positionTarget;
    }
    public void SetMovingSnapDistance(float distance)
    {
        movingSnapDistance = distance;
    }
    public Vector3 GetPosition()
    {
        return position;
    }
}
