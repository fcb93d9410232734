/*
 * Splits a straight line between two points into a chain of sub-segments, each shaped by the next
 * pattern from the background settings, and draws the result as gizmos.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ProceduralBackgrounds {
    public class Segment {
        public Vector3 startPoint;
        public Vector3 endPoint;
        List<SubSegment> subSegments;
        public List<SubSegment> SubSegments { get
            {
                return subSegments;
            } }

        public Segment(Vector3 _start, Vector3 _end, ProceduralBackgroundSettings _settings)
        {
            startPoint = _start;
            endPoint = _end;
            subSegments = new List<SubSegment>();

            Vector3 totalSegmentLength = _end - _start;
            // Sub-segment count is the distance divided by spacing, truncated: a length of 10 with
            // spacing 3 gives 3, built as two jittered interior endpoints plus a final piece
            // ending exactly at _end. When the distance is under spacing the count is 0, the loop
            // is skipped and one sub-segment spans the whole line.
            int totalPossibleSubSegments = (int)(Vector3.Distance(_start, _end) / _settings.spacing);
            Vector3 subSegmentStart = _start;
            for (int i = 1; i < totalPossibleSubSegments; i++)
            {
                float randomizedSpacing = RandomizedValue(_settings.spacingVariation);
                Vector3 randomizedVerticalOffset = Vector3.up * RandomizedValue(_settings.verticalVariation);

                // Each interior endpoint sits at step i along the line, shifted by up to
                // spacingVariation steps and by up to verticalVariation up or down; each new piece
                // starts where the previous one ended.
                Vector3 subSegmentEnd = (totalSegmentLength / totalPossibleSubSegments) * (i + randomizedSpacing) + _start + randomizedVerticalOffset;
                Random.Range(0, _settings.patterns.Length);
                subSegments.Add(new SubSegment(subSegmentStart, subSegmentEnd, _settings.GetNextPattern().points));
                subSegmentStart = subSegmentEnd;
            }
            Random.Range(0, _settings.patterns.Length);
            subSegments.Add(new SubSegment(subSegmentStart, _end, _settings.GetNextPattern().points));
        }

        private float RandomizedValue(float value)
        {
            return Random.Range(-value, value);
        }

        public void Draw()
        {
            Gizmos.color = new Color(0.3f, 0.3f, 0.3f);
            Gizmos.DrawWireSphere(startPoint, 0.1f);
            Gizmos.DrawWireSphere(endPoint, 0.1f);
            Gizmos.DrawLine(startPoint, endPoint);

            foreach (SubSegment _subSegment in subSegments)
            {
                _subSegment.Draw();
            }
        }
    }
}
