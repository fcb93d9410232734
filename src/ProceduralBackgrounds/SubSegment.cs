/*
 * Turns a pattern's normalized points into world-space vertices between a start and end point, and
 * draws the line and the vertex path as gizmos.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ProceduralBackgrounds {
    public class SubSegment {
        public Vector3 start;
        public Vector3 end;
        public List<Vector3> vertices;

        public SubSegment(Vector3 _start, Vector3 _end, List<Vector3> _points)
        {
            start = _start;
            end = _end;
            BuildPatternBetweenPoints(_points);
        }

        void BuildPatternBetweenPoints(List<Vector3> _points)
        {
            vertices = new List<Vector3>();
            Vector3 length = end - start;
            for (int i = 0; i < _points.Count; i++)
            {
                float x = (_points[i].x * length.x);
                // x follows the run along the line, and y adds the rise plus an offset scaled by
                // the full length: from (0,0) to (4,3), point (0.5, 0.2) maps to (2, 2.5), and
                // (1,0) lands on end.
                float y = (_points[i].y * length.magnitude) + (_points[i].x * length.y);
                Vector3 point = new Vector3(x, y, 0);
                point += start;
                vertices.Add(point);
            }
        }

        public void Draw()
        {
            Gizmos.color = new Color(0.5f, 0.5f, 0.5f);
            Gizmos.DrawWireSphere(start, 0.1f);
            Gizmos.DrawWireSphere(end, 0.1f);
            Gizmos.DrawLine(start, end);

            Gizmos.color = Color.white;
            for (int i = 1; i < vertices.Count; i++)
            {
                Gizmos.DrawLine(vertices[i - 1], vertices[i]);
            }
        }
    }

}
