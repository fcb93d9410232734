// Stand-in for Unity's MeshFilter (UnityEngine): holds the mesh of its object.
namespace UnityEngine
{
    public class MeshFilter : Component
    {
        Mesh _mesh;

        public Mesh mesh
        {
            get
            {
                if (_mesh == null) _mesh = new Mesh();
                return _mesh;
            }
            set { _mesh = value; }
        }
    }
}
