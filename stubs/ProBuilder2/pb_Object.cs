// Stand-in for ProBuilder 2: the editable mesh component. It keeps its faces, vertices,
// per-vertex colours and UVs in memory, and ToMesh/Refresh write vertices, triangles and UVs
// into the object's MeshFilter mesh when it has one.
using System.Collections.Generic;
using UnityEngine;

namespace ProBuilder2.Common
{
    public class pb_Object : MonoBehaviour
    {
        Vector3[] _vertices = new Vector3[0];
        pb_Face[] _faces = new pb_Face[0];
        Color[] _colors = new Color[0];
        Vector2[] _uv = new Vector2[0];

        public Vector3[] vertices { get { return _vertices; } }
        public pb_Face[] faces { get { return _faces; } }
        public Color[] colors { get { return _colors; } }
        public Vector2[] uv { get { return _uv; } }
        public int vertexCount { get { return _vertices.Length; } }
        public int faceCount { get { return _faces.Length; } }

        /// <summary>
        /// Replaces the geometry (what ProBuilder's shape tools would build): colours become
        /// white and UVs are projected from the faces. Not a ProBuilder call; the shape generator
        /// and the host use it.
        /// </summary>
        public void SetGeometry(Vector3[] _newVertices, pb_Face[] _newFaces)
        {
            _vertices = (Vector3[])_newVertices.Clone();
            _faces = (pb_Face[])_newFaces.Clone();
            _colors = new Color[_vertices.Length];
            for (int i = 0; i < _colors.Length; i++)
                _colors[i] = Color.white;
            _uv = new Vector2[_vertices.Length];
            RefreshUV(_faces);
        }

        public void SetFaceMaterial(pb_Face[] faces, Material mat)
        {
            foreach (pb_Face _face in faces)
                _face.material = mat;
        }

        public void SetFaceColor(pb_Face face, Color color)
        {
            foreach (int i in face.distinctIndices)
                _colors[i] = color;
        }

        public void ToMesh()
        {
            Mesh _mesh = GetMesh();
            if (_mesh == null)
                return;

            List<int> _triangles = new List<int>();
            foreach (pb_Face _face in _faces)
                _triangles.AddRange(_face.indices);

            _mesh.Clear();
            _mesh.vertices = (Vector3[])_vertices.Clone();
            _mesh.triangles = _triangles.ToArray();
            _mesh.uv = (Vector2[])_uv.Clone();
        }

        public void Refresh()
        {
            RefreshUV(_faces);
            RefreshColors();
        }

        /// <summary>
        /// The colours set by SetFaceColor are already kept in colors; there is no renderer to
        /// push them to.
        /// </summary>
        public void RefreshColors()
        {
        }

        /// <summary>
        /// Projects each face that is not manualUV onto the plane it faces, then applies its
        /// pb_UV: the anchor point of the projected bounds goes to the origin (None keeps the
        /// projection as is), then scale, then offset. Writes the UVs to the mesh when it has one.
        /// </summary>
        public void RefreshUV(IEnumerable<pb_Face> faces)
        {
            foreach (pb_Face _face in faces)
            {
                if (_face.manualUV)
                    continue;

                Vector3 _normal = pb_Math.Normal(this, _face);
                int[] _indices = _face.distinctIndices;
                Vector2[] _projected = new Vector2[_indices.Length];
                for (int i = 0; i < _indices.Length; i++)
                    _projected[i] = Project(_vertices[_indices[i]], _normal);

                Vector2 _pivot = AnchorPoint(_projected, _face.uv.anchor);
                for (int i = 0; i < _indices.Length; i++)
                {
                    Vector2 p = _projected[i] - _pivot;
                    _uv[_indices[i]] = new Vector2(p.x * _face.uv.scale.x, p.y * _face.uv.scale.y) + _face.uv.offset;
                }
            }

            Mesh _mesh = GetMesh();
            if (_mesh != null)
                _mesh.uv = (Vector2[])_uv.Clone();
        }

        Mesh GetMesh()
        {
            MeshFilter _filter = gameObject.GetComponent<MeshFilter>();
            // As in Unity, MeshFilter.mesh makes a mesh when the filter has none.
            return _filter == null ? null : _filter.mesh;
        }

        static Vector2 Project(Vector3 v, Vector3 normal)
        {
            float ax = System.Math.Abs(normal.x);
            float ay = System.Math.Abs(normal.y);
            float az = System.Math.Abs(normal.z);
            if (ay >= ax && ay >= az)
                return new Vector2(v.x, v.z);
            if (ax >= az)
                return new Vector2(v.z, v.y);
            return new Vector2(v.x, v.y);
        }

        static Vector2 AnchorPoint(Vector2[] points, pb_UV.Anchor anchor)
        {
            if (anchor == pb_UV.Anchor.None || points.Length == 0)
                return Vector2.zero;

            Vector2 min = points[0];
            Vector2 max = points[0];
            foreach (Vector2 p in points)
            {
                min = new Vector2(System.Math.Min(min.x, p.x), System.Math.Min(min.y, p.y));
                max = new Vector2(System.Math.Max(max.x, p.x), System.Math.Max(max.y, p.y));
            }

            return new Vector2((min.x + max.x) * 0.5f, (min.y + max.y) * 0.5f);
        }
    }
}
