// Stand-in for Unity's Text (UnityEngine.UI): keeps its text and font; draws nothing.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text = "";
        public Font font;
    }
}
