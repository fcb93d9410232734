// Stand-in for Unity's AnimationClip (UnityEngine): records the curves set on it; plays nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public struct Curve
        {
            public string relativePath;
            public Type type;
            public string propertyName;
            public AnimationCurve curve;
        }

        /// <summary>Every SetCurve call, in order; stands in for the clip's data.</summary>
        public readonly List<Curve> curves = new List<Curve>();

        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
        {
            curves.Add(new Curve { relativePath = relativePath, type = type, propertyName = propertyName, curve = curve });
        }
    }
}
