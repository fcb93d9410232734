// Stand-in for Unity's HideInInspector (UnityEngine): hides a field in the inspector; no effect here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
