// Stand-in for Unity's AnimationCurve (UnityEngine): keeps keys of (time, value); nothing plays them.
using System.Collections.Generic;

namespace UnityEngine
{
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
    }
}
