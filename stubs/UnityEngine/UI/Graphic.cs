// Stand-in for Unity's Graphic (UnityEngine.UI): the base of UI visuals; keeps its colour, draws nothing.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }
}
