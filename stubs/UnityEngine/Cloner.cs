// Part of the Unity stand-in: Instantiate's copy of a GameObject with its children and components.
// Serialized fields are copied as Unity copies them (public or [SerializeField], [Serializable]
// classes by value), and references into the copied hierarchy point at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly object Skip = new object();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Transform parent, Vector3? position = null, Quaternion? rotation = null)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                copy.name = original.name + "(Clone)";
                CopyFields(original, copy, map);
                (copy as ScriptableObject)?.Wake();
                return copy;
            }
            bool asset = World.buildingAsset;
            World.buildingAsset = false;
            GameObject root = Structure(source, map);
            World.buildingAsset = asset;
            root.name = source.name + "(Clone)";
            foreach (var pair in new List<KeyValuePair<object, object>>(map))
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            if (parent != null)
            {
                root.transform._parent = parent;
                parent.children.Add(root.transform);
            }
            if (position.HasValue) root.transform.position = position.Value;
            if (rotation.HasValue) root.transform.rotation = rotation.Value;
            World.RefreshHierarchy(root);
            return (Object)map[original];
        }

        static GameObject Structure(GameObject source, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name);
            map[source] = go;
            go.activeSelfValue = source.activeSelfValue;
            go.layer = source.layer;
            go.tag = source.tag;
            go.animationEvents = source.animationEvents;
            Transform st = source.transform;
            Transform t = st is RectTransform ? Transform.MakeRect(go) : go.transform;
            if (t is RectTransform rt) rt.sizeDelta = ((RectTransform)st).sizeDelta;
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            map[st] = t;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.owner = go;
                if (c is Behaviour b) ((Behaviour)copy)._enabled = b._enabled;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in st.children)
            {
                if (child.destroyed) continue;
                GameObject cc = Structure(child.gameObject, map);
                cc.transform._parent = t;
                t.children.Add(cc.transform);
            }
            return go;
        }

        /// <summary>As Unity's serializer does for a new component or asset: serialized fields that
        /// are null get an empty array, list, string or [Serializable] object.</summary>
        internal static void FillDefaults(object target, int depth = 0)
        {
            if (depth > 7) return;
            for (Type t = target.GetType(); t != null && !IsStub(t) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    if (!Serialized(f) || f.GetValue(target) != null) continue;
                    Type ft = f.FieldType;
                    object value = null;
                    if (ft == typeof(string)) value = "";
                    else if (ft.IsArray) value = Array.CreateInstance(ft.GetElementType(), 0);
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(ft);
                    else if (!ft.IsAbstract && !typeof(Object).IsAssignableFrom(ft) && ft.IsSerializable && ft.Assembly != typeof(object).Assembly
                             && ft.GetConstructor(Type.EmptyTypes) != null)
                    {
                        value = Activator.CreateInstance(ft);
                        FillDefaults(value, depth + 1);
                    }
                    if (value != null) f.SetValue(target, value);
                }
        }

        /// <summary>As in Unity, multidimensional arrays are not serialized: a copy keeps its initializer's.</summary>
        static bool Serialized(FieldInfo f)
        {
            // In this stub, jagged arrays, lists of lists and fields declared as object or as an
            // interface still count as serialized and are copied. Unity's serializer leaves all of
            // these out.
            return !f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))
                   && !typeof(Delegate).IsAssignableFrom(f.FieldType) && !(f.FieldType.IsArray && f.FieldType.GetArrayRank() > 1);
        }

        static bool IsStub(Type t) { return t.Assembly == typeof(Object).Assembly; }

        static void CopyFields(object source, object target, Dictionary<object, object> map)
        {
            for (Type t = source.GetType(); t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
                 && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                bool stub = IsStub(t);
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    if (f.IsNotSerialized) continue;
                    if (!stub && !Serialized(f)) continue;
                    object value = Convert(f.GetValue(source), stub, map);
                    if (value != Skip) f.SetValue(target, value);
                }
            }
        }

        static object Convert(object value, bool stub, Dictionary<object, object> map)
        {
            // A null serialized field of a script stays null in the copy. Unity's Instantiate
            // instead gives null strings, arrays, lists and [Serializable] objects an empty value.
            if (value == null || value is string) return value;
            Type type = value.GetType();
            if (type.IsValueType) return value;
            if (value is Object o) return map.TryGetValue(o, out object mapped) ? mapped : o;
            // Two fields that share one [Serializable] object also share one copy here, while
            // Unity's Instantiate gives each field a copy of its own.
            if (map.TryGetValue(value, out object done)) return done;
            if (value is Delegate d) return Remap(d, map);
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                map[value] = copy;
                for (int i = 0; i < array.Length; i++) copy.SetValue(Convert(array.GetValue(i), true, map), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(type);
                map[value] = copy;
                foreach (object item in (IList)value) copy.Add(Convert(item, true, map));
                return copy;
            }
            if ((type.IsSerializable || IsStub(type)) && type.Assembly != typeof(object).Assembly)
            {
                object copy = Activator.CreateInstance(type, true);
                map[value] = copy;
                CopyFields(value, copy, map);
                return copy;
            }
            return stub ? value : Skip;
        }

        static Delegate Remap(Delegate d, Dictionary<object, object> map)
        {
            Delegate result = null;
            foreach (Delegate part in d.GetInvocationList())
            {
                Delegate piece = part;
                if (part.Target is Object o && map.TryGetValue(o, out object mapped))
                    piece = Delegate.CreateDelegate(part.GetType(), mapped, part.Method);
                result = Delegate.Combine(result, piece);
            }
            return result;
        }
    }
}
