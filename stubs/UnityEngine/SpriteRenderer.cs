// Stand-in for Unity's SpriteRenderer (UnityEngine): keeps its sprite and size; nothing is drawn.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Vector2 size;
    }
}
