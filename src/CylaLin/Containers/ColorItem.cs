/*
 * Serializable pairing of a name with a Color, editable in the Inspector.
 */
namespace CylaLin.Containers
{
    using UnityEngine;

    [System.Serializable]
    public class ColorItem
    {
        public string name;
        public Color color;
    }
}
