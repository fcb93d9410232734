/*
 * Turns a trail of points into a ribbon mesh: each AddPoint call appends a Segment from the
 * previous point, drops the oldest segment past settings.maxSegments and rebuilds the whole mesh
 * from what remains. Awake must run first, as it creates the segment list, seeds the first segment
 * and sets up the mesh components. The debug members build or draw a single preview segment
 * instead.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ProceduralBackgrounds
{
    [System.Serializable]
    public class ProceduralBackgroundSettings
    {
        public int          maxSegments;
        public float        spacing;
        public float        spacingVariation;
        public float        verticalVariation;
        public CylaLin.PointsSequence[]  patterns;
        public Vector2      uv;
        int                 indexOfPattern;

        /// <summary>
        /// Cycles through patterns in order: with three patterns, calls return indices 0, 1, 2, 0
        /// and so on. The array must not be empty.
        /// </summary>
        public CylaLin.PointsSequence GetNextPattern()
        {
            if (indexOfPattern >= patterns.Length)
                indexOfPattern = 0;
            return patterns[indexOfPattern++];
        }
    }

    public class ProceduralBackground : MonoBehaviour
    {
        public ProceduralBackgroundSettings     settings;
        MeshRenderer                            meshRenderer;
        Mesh                                    mesh;
        MeshFilter                              meshFilter;

        [HeaderAttribute("Debug")]
        public  bool    editorDebug;
        public  bool    drawDebugLines;
        public Vector3  start;
        public Vector3  end;

        List<Segment> segments;
        /// <summary>
        /// World-space end of the newest segment, where the next segment starts.
        /// </summary>
        Vector3 lastPoint;
        /// <summary>
        /// Position at Awake; points passed to AddPoint are taken relative to it.
        /// </summary>
        Vector3 offset;

        void Awake()
        {
            segments = new List<Segment>();
            offset = transform.position;
            segments.Add(new Segment(new Vector3(-63, 16, 0) + offset, offset, settings));
            lastPoint = offset;

            InitializeMesh();
        }

        public void AddPoint(Vector3 point)
        {
            segments.Add(new Segment(lastPoint, point + offset, settings));
            lastPoint = point + offset;
            TrimSegments();

            BuildMesh(null);
        }

        /// <summary>
        /// Removes one oldest segment per call, matching the one segment each AddPoint adds.
        /// </summary>
        void TrimSegments()
        {
            if (segments.Count > settings.maxSegments)
            {
                segments.RemoveAt(0);
            }
        }

        /// <summary>
        /// Creates the mesh once and reuses any existing MeshFilter or MeshRenderer, so repeated
        /// calls add no components; shadows and probes are turned off only when the renderer is
        /// first fetched.
        /// </summary>
        void InitializeMesh()
        {
            if (mesh == null)
            {
                mesh = new Mesh();
                mesh.name = "Procedural";
            }

            if (meshFilter == null)
            {
                meshFilter = gameObject.GetComponent<MeshFilter>();
                if (meshFilter == null)
                {
                    meshFilter = gameObject.AddComponent<MeshFilter>();
                }

                meshFilter.mesh = mesh;
            }

            if (meshRenderer == null)
            {
                meshRenderer = gameObject.GetComponent<MeshRenderer>();
                if (meshRenderer == null)
                {
                    meshRenderer = gameObject.AddComponent<MeshRenderer>();
                }

                meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                meshRenderer.receiveShadows = false;
                meshRenderer.lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
                meshRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
            }
        }

        /// <summary>
        /// Rebuilds from one given segment or, when null, from every stored segment; vertices come
        /// in top/bottom pairs, and each two consecutive pairs form a quad of two triangles.
        /// </summary>
        void BuildMesh(Segment _segment = null)
        {
            if (mesh == null) return;
            mesh.Clear();
            List<Vector3> verts = new List<Vector3>();

            List <int> faces = new List<int>();

            List<Vector2> uvs = new List<Vector2>();

            if (_segment != null)
            {
                GetSegmentVertices(_segment, ref verts, ref uvs);
            }
            else
            {
                foreach(Segment segment in segments)
                {
                    GetSegmentVertices(segment, ref verts, ref uvs);            
                }
            }

            for(int i=0;i<verts.Count-3;i+=2)
            {
                faces.Add(i);
                faces.Add(i + 3);
                faces.Add(i + 1);
                faces.Add(i);
                faces.Add(i + 2);
                faces.Add(i + 3);
            }

            // With 2n vertices the loop writes 6(n-1) indices, so the integer ratio is 2 only when
            // n is 3 or more (n=3: 12/6=2; n=2: 6/4=1); otherwise the mesh stays empty after
            // Clear.
            if (faces.Count / verts.Count == 2)
            {
                mesh.vertices = verts.ToArray();
                mesh.triangles = faces.ToArray();
                mesh.uv = uvs.ToArray();
            }
        }


        /// <summary>
        /// For each sub-segment vertex except its last, adds the vertex and a lower companion 10
        /// units left at 50 below the sub-segment's end height, both made local with the current
        /// position; all vertices share settings.uv.
        /// </summary>
        void GetSegmentVertices(Segment _segment, ref List<Vector3> _verts, ref List<Vector2> _uvs)
        {
            foreach (SubSegment subSegment in _segment.SubSegments)
            {
                for (int i = 0; i < subSegment.vertices.Count - 1; i++)
                {
                    _verts.Add(subSegment.vertices[i] - transform.position);
                    _verts.Add(new Vector3(subSegment.vertices[i].x-10, subSegment.end.y-50, subSegment.vertices[i].z)- transform.position);

                    _uvs.Add(settings.uv);
                    _uvs.Add(settings.uv);
                }
            }
        }
        void OnDrawGizmos()
        {
            GizmosDrawPoints();
        }

        /// <summary>
        /// Previews one segment from start to end relative to the current position, leaving the
        /// stored segments untouched.
        /// </summary>
        void Debugging()
        {
            if (settings.patterns.Length >= 1)
            {
                Segment isometrics = new Segment(start + transform.position, end + transform.position, settings);
                InitializeMesh();
                BuildMesh(isometrics);
                if (drawDebugLines)
                {
                    DebuggingDraw(isometrics);
                }
            }
        }

        void DebuggingDraw(Segment _segment)
        {
            _segment.Draw();
        }

        void GizmosDrawPoints()
        {
            if (segments == null)
                return;

            if (segments.Count == 0)
                return;

            foreach (Segment segment in segments)
            {
                segment.Draw();
            }
        }

    }//END M
}//END NS
