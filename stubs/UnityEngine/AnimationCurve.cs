// Stand-in for Unity's AnimationCurve (UnityEngine): keys of (time, value), evaluated linearly.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity interpolates with smooth tangents; without a renderer to show the difference, this
    /// one interpolates linearly between keys and holds the end values outside them.
    /// </summary>
    public class AnimationCurve
    {
        readonly List<float> times = new List<float>();
        readonly List<float> values = new List<float>();

        public int length => times.Count;

        /// <summary>Answers the new key's index, or -1 when a key already has that time, as in Unity.</summary>
        public int AddKey(float time, float value)
        {
            int _index = 0;
            while (_index < times.Count && times[_index] < time)
                _index++;
            if (_index < times.Count && times[_index] == time)
                return -1;
            times.Insert(_index, time);
            values.Insert(_index, value);
            return _index;
        }

        public float Evaluate(float time)
        {
            int _count = times.Count;
            if (_count == 0)
                return 0f;
            if (time <= times[0])
                return values[0];
            if (time >= times[_count - 1])
                return values[_count - 1];
            int _next = 1;
            while (times[_next] < time)
                _next++;
            float _t = (time - times[_next - 1]) / (times[_next] - times[_next - 1]);
            return values[_next - 1] + (values[_next] - values[_next - 1]) * _t;
        }
    }
}
