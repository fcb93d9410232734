/*
 * Serializable pairing of a name with a Material, editable in the Inspector.
 */
namespace CylaLin.Containers
{
    using UnityEngine;

    [System.Serializable]
    public class MaterialItem
    {
        public string name;
        public Material material;
    }
}
