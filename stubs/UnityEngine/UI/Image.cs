// Stand-in for Unity's Image (UnityEngine.UI): keeps its sprite, type and fill; draws nothing.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public enum Type
        {
            Simple = 0,
            Sliced = 1,
            Tiled = 2,
            Filled = 3
        }

        public Sprite sprite;
        public Type type = Type.Simple;

        float _fillAmount = 1f;

        /// <summary>Clamped to 0..1, as in Unity.</summary>
        public float fillAmount
        {
            get { return _fillAmount; }
            set { _fillAmount = value < 0f ? 0f : value > 1f ? 1f : value; }
        }
    }
}
