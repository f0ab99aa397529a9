// Stand-in for the Unity engine (UnityEngine.dll), written for this game so that its scripts build
// and run without Unity: only the types and members that the scripts call, doing what Unity does for
// them (shared/ENGINE.md), with no renderer, physics simulation, UI layout or editor. The few calls
// that do the engine's own part (run a frame, set the mouse and screen, create assets, ...) are in
// Host.cs and are the host's, not Unity's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, DontUnloadUnusedAsset = 32 }

    public enum SystemLanguage { English = 10, French = 14, German = 15, Spanish = 34, Turkish = 37, Unknown = 42 }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }

    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }

    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }
        public HideFlags hideFlags { get; set; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        // A destroyed object equals null and is false, as Unity's operators have it.
        public static implicit operator bool(Object exists) => !IsNull(exists);

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);

        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public override string ToString() => name;

        public static void Destroy(Object obj, float t = 0f) => Engine.pendingDestroys.Add((obj, Time.time + t));

        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            if (go != null)
                go.transform.root.gameObject.persistent = true;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, false, default, default);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Clone(original, parent, false, default, default);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Engine.Clone(original, null, true, position, rotation);

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T found)
                            return found;
            return null;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type) => Engine.CreateAsset(type, null);
    }

    /// <summary>
    /// What Unity's serializer does for the scripts: the fields it keeps, new objects with no null
    /// serialized class, list or array, and the field copy behind Instantiate.
    /// </summary>
    static class Serializer
    {
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        static bool IsSerializableType(Type t) =>
            t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsContainer(t) || IsSerializableClass(t);

        static bool IsContainer(Type t) => t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>));

        static bool IsSerializableClass(Type t) =>
            t.IsClass && !t.IsAbstract && t.Assembly != typeof(object).Assembly && (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t) && !typeof(IDictionary).IsAssignableFrom(t);

        /// <summary>
        /// Public or [SerializeField] instance fields, not [NonSerialized], of the object's own
        /// classes (the engine's bookkeeping in Object, Component, Behaviour and MonoBehaviour stays
        /// out).
        /// </summary>
        internal static FieldInfo[] Fields(Type type)
        {
            if (fieldCache.TryGetValue(type, out FieldInfo[] cached))
                return cached;
            var fields = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && IsSerializableType(f.FieldType))
                        fields.Add(f);
            return fieldCache[type] = fields.ToArray();
        }

        /// <summary>
        /// Fills null serialized lists, arrays and [Serializable] class fields with empty ones.
        /// </summary>
        internal static void InitFields(object target, int depth = 0)
        {
            if (depth > 7)
                return;
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                Type t = f.FieldType;
                object value = f.GetValue(target);
                if (value == null && t.IsArray)
                    f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                else if (value == null && (IsContainer(t) || IsSerializableClass(t)))
                    f.SetValue(target, value = Activator.CreateInstance(t, true));
                if (value != null && IsSerializableClass(t))
                    InitFields(value, depth + 1);
            }
        }

        /// <summary>
        /// Calls OnAfterDeserialize on the object and on the serialized objects inside it, as Unity's
        /// loader does once an object's saved fields are in.
        /// </summary>
        internal static void AfterDeserialize(object target, int depth = 0)
        {
            if (target == null || depth > 7)
                return;
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                object value = f.GetValue(target);
                if (value is IList list && !(value is Object))
                {
                    foreach (object item in list)
                        if (item != null && IsSerializableClass(item.GetType()))
                            AfterDeserialize(item, depth + 1);
                }
                else if (value != null && IsSerializableClass(f.FieldType))
                    AfterDeserialize(value, depth + 1);
            }
            if (target is ISerializationCallbackReceiver receiver)
                receiver.OnAfterDeserialize();
        }

        internal static void CopyFields(object from, object to, Dictionary<object, object> map, int depth = 0)
        {
            foreach (FieldInfo f in Fields(from.GetType()))
                f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
        }

        static object CopyValue(object value, Dictionary<object, object> map, int depth)
        {
            if (value == null || value is string || value.GetType().IsValueType)
                return value;
            if (value is Object o)
                return map.TryGetValue(o, out object mapped) ? mapped : o;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(CopyValue(array.GetValue(i), map, depth), i);
                return copy;
            }
            if (value is IList list)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                    copy.Add(CopyValue(item, map, depth));
                return copy;
            }
            object instance = Activator.CreateInstance(value.GetType(), true);
            if (depth < 7)
                CopyFields(value, instance, map, depth + 1);
            return instance;
        }
    }
}
