/*
 * Puts the chosen material on the ProBuilder object's mesh renderer.
 */
using UnityEngine;
using ProBuilder2.Common;

public class PbAssignMaterial : MonoBehaviour
{
    public ProBuilder2.Common.pb_PolyShape polyShape;
    public pb_Object pbObject;
    public Material material;

    public void AssignMaterial()
    {
        MeshRenderer meshRenderer = pbObject.GetComponent<MeshRenderer>();
        // Setting sharedMaterial assigns the asset directly, without making a copy for each
        // renderer.
        meshRenderer.sharedMaterial = material;
    }
}
