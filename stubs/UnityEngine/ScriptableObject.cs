// Stand-in for Unity's ScriptableObject (UnityEngine): a data asset; Awake and OnEnable run when
// it is created.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            Cloner.FillDefaults(so);
            so.Wake();
            return so;
        }

        internal void Wake()
        {
            foreach (string message in new[] { "Awake", "OnEnable" })
            {
                var m = Messages.Find(GetType(), message, 0);
                if (m != null) m.Invoke(this, null);
            }
        }
    }
}
