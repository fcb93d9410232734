// Stand-in for ProBuilder 2: the plane generator the game calls.
using UnityEngine;

namespace ProBuilder2.Common
{
    public static class pb_ShapeGenerator
    {
        /// <summary>
        /// A new GameObject "Plane" (MeshFilter, MeshRenderer, pb_Object) holding a grid centred
        /// on its origin in the plane normal to axis: width along one side in widthCuts + 1
        /// quads, length along the other in lengthCuts + 1 quads. Each quad is a face of two
        /// triangles with its own four vertices, facing axis. Nothing is smoothed on a plane.
        /// </summary>
        public static pb_Object PlaneGenerator(float length, float width, int widthCuts, int lengthCuts, Axis axis, bool smooth)
        {
            Vector3 _normal = AxisDirection(axis);
            Vector3 _widthDirection = axis == Axis.Right ? new Vector3(0f, 0f, 1f) : new Vector3(1f, 0f, 0f);
            // Cross(length, width) = normal, so (p, p + length step, p + width step) faces axis.
            Vector3 _lengthDirection = Vector3.Cross(_widthDirection, _normal);

            int _widthSegments = System.Math.Max(widthCuts, 0) + 1;
            int _lengthSegments = System.Math.Max(lengthCuts, 0) + 1;
            float _widthStep = width / _widthSegments;
            float _lengthStep = length / _lengthSegments;

            Vector3[] _vertices = new Vector3[_widthSegments * _lengthSegments * 4];
            pb_Face[] _faces = new pb_Face[_widthSegments * _lengthSegments];
            int v = 0;
            int f = 0;
            for (int i = 0; i < _widthSegments; i++)
            {
                for (int j = 0; j < _lengthSegments; j++)
                {
                    Vector3 _corner = _widthDirection * (i * _widthStep - width * 0.5f) + _lengthDirection * (j * _lengthStep - length * 0.5f);
                    _vertices[v] = _corner;
                    _vertices[v + 1] = _corner + _lengthDirection * _lengthStep;
                    _vertices[v + 2] = _corner + _widthDirection * _widthStep;
                    _vertices[v + 3] = _corner + _lengthDirection * _lengthStep + _widthDirection * _widthStep;
                    _faces[f] = new pb_Face(new int[] { v, v + 1, v + 2, v + 1, v + 3, v + 2 });
                    v += 4;
                    f++;
                }
            }

            GameObject _gameObject = new GameObject("Plane");
            MeshFilter _filter = _gameObject.AddComponent<MeshFilter>();
            _filter.mesh = new Mesh();
            _gameObject.AddComponent<MeshRenderer>();
            pb_Object _pb = _gameObject.AddComponent<pb_Object>();
            _pb.SetGeometry(_vertices, _faces);
            _pb.ToMesh();
            return _pb;
        }

        static Vector3 AxisDirection(Axis axis)
        {
            switch (axis)
            {
                case Axis.Right: return new Vector3(1f, 0f, 0f);
                case Axis.Up: return new Vector3(0f, 1f, 0f);
                case Axis.Down: return new Vector3(0f, -1f, 0f);
                default: return new Vector3(0f, 0f, -1f);
            }
        }
    }
}
