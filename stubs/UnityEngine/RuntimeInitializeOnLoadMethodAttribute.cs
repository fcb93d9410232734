// Stand-in for Unity's RuntimeInitializeOnLoadMethodAttribute (UnityEngine): marks a static method the
// engine calls once at startup.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
    }
}
