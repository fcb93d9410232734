// Stand-in for Unity's Canvas (UnityEngine): keeps its camera and plane distance; nothing is drawn.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public Camera worldCamera;
        public float planeDistance = 100f;
    }
}
