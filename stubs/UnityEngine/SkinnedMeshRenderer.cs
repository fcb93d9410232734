// Stand-in for Unity's SkinnedMeshRenderer (UnityEngine): a renderer for a skinned mesh; nothing is drawn.
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
    }
}
