// Stand-in for Unity's GameObject (UnityEngine): components, activation, layers and lookup.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform _transform;
        internal bool activeSelfValue = true, keepOnLoad, isAsset;
        internal Dictionary<string, List<string>> animationEvents;

        public int layer;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            _transform = new Transform();
            _transform.owner = this;
            components.Add(_transform);
            isAsset = World.buildingAsset;
            World.Register(this);
        }

        public Transform transform { get { return _transform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return activeSelfValue; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfValue) return false;
                Transform p = _transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        internal bool InWorld { get { return !destroyed && !_transform.root.gameObject.isAsset; } }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            activeSelfValue = value;
            World.RefreshHierarchy(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && !c.destroyed) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components)
                if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.components)
                if (c is T t && !c.destroyed) list.Add(t);
            foreach (Transform child in go._transform.children.ToArray())
                Collect(child.gameObject, includeInactive, list);
        }

        public T GetComponentInParent<T>()
        {
            // The object itself and its parents are searched even when inactive, whereas Unity's
            // GetComponentInParent skips inactive objects unless includeInactive is passed.
            for (Transform t = _transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(RectTransform))
                return _transform is RectTransform ? _transform : Transform.MakeRect(this);
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.owner = this;
            Cloner.FillDefaults(c);
            components.Add(c);
            if (c is MonoBehaviour mb) World.Refresh(mb);
            return c;
        }

        /// <summary>Finds an active object by name in the loaded scenes.</summary>
        public static GameObject Find(string name)
        {
            // Only an exact name match is found here, while Unity's Find also reads a name that
            // contains '/' as a path down the hierarchy.
            foreach (GameObject go in World.SceneObjects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || c.destroyed) continue;
                MethodInfo m = Messages.Find(c.GetType(), methodName, -1);
                // Components without the method are skipped, and no error follows even when no
                // component has it, unlike Unity, which by default logs one.
                if (m == null) continue;
                object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
                Messages.Invoke(mb, m, args);
            }
        }
    }
}
