// Stand-in for Unity's FormerlySerializedAsAttribute (UnityEngine.Serialization): the type of the namespace that a game file names; no effect here.
using System;

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute
    {
    }
}
