// Stand-in for Unity's MeshRenderer (UnityEngine): a renderer for a mesh; nothing is drawn.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
