/*
 * Shows or hides a chicken mesh by toggling its renderer's GameObject, and swaps the mesh between
 * three assigned materials.
 */
using UnityEngine;

public class ChickenModel : MonoBehaviour
{
    public MeshRenderer meshRenderer;
    public Material materialDefault;
    public Material materialHighlight;
    public Material materialGreyscale;

    public void Visible(bool enabled)
    {
        // Deactivating the GameObject also hides its child objects.
        meshRenderer.gameObject.SetActive(enabled);
    }

    public void SetMaterialDefault()
    {
        meshRenderer.material = materialDefault;
    }
    public void SetMaterialGreyscale()
    {
        meshRenderer.material = materialGreyscale;
    }
    public void SetMaterialHighlighted()
    {
        meshRenderer.material = materialHighlight;
    }
}
