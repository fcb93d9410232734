/*
 * Serializable pairing of a name with a text string.
 */
namespace CylaLin.Containers
{
    [System.Serializable]
    public class StringItem
    {
        public string name;
        public string text;
    }
}
