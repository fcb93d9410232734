// Stand-in for ProBuilder 2: the ProBuilder2.MeshOperations namespace, which
// HighlightNearestFace.cs imports without using anything from it. A namespace exists in
// another assembly only through a public type, so this empty class holds it.
namespace ProBuilder2.MeshOperations
{
    public static class pb_MeshOperations
    {
    }
}
