// Part of the Unity engine stand-in (see Object.cs): objects, components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool persistent;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == active)
                return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
                Engine.ActivationChanged(this, !was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// Awake and OnEnable run before this returns when the object is active in hierarchy, else
        /// at its first activation.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType, true);
            Serializer.InitFields(component);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy)
                Engine.Wake(behaviour);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return default;
        }

        /// <summary>
        /// Depth first, this object first, on active objects only.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
                return default;
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
                found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            return found;
        }

        /// <summary>
        /// A message that no script receives is ignored in this stub, while Unity by default logs
        /// an error.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour behaviour)
                    Engine.Send(behaviour, methodName, value);
        }

        /// <summary>
        /// The name is compared whole in this stub, unlike Unity, where a name with slashes is read
        /// as a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.Find(go => go.name == name && go.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(go => go.tag == tag && go.activeInHierarchy);
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class Component : Object
    {
        GameObject owner;

        /// <summary>
        /// A destroyed component's object, and so its transform, throw, as in Unity.
        /// </summary>
        public GameObject gameObject
        {
            get => destroyed ? throw new MissingReferenceException("The " + GetType().Name + " has been destroyed but you are still trying to access it.") : owner;
            internal set => owner = value;
        }
        public Transform transform => gameObject.transform;

        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;

        /// <summary>
        /// Sends OnEnable or OnDisable to an awake behaviour on an active object.
        /// </summary>
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (this is MonoBehaviour behaviour && behaviour.awoken && gameObject.activeInHierarchy)
                {
                    if (value)
                        Engine.Enable(behaviour);
                    else
                        Engine.Disable(behaviour);
                }
            }
        }

        public bool isActiveAndEnabled => isEnabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnabled, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.FindMessage(GetType(), methodName, 0).Invoke(this, null));

        public void StopCoroutine(IEnumerator routine) => Engine.coroutines.ForEach(c => c.done |= c.routine == routine);

        public void StopCoroutine(Coroutine routine) => routine.done = true;
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        internal float until;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// This is always true in this stub, unlike Unity, where an operation is done only once it
        /// has finished.
        /// </summary>
        public virtual bool isDone => true;
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 up => rotation * Vector3.up;

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public Transform root => parentTransform == null ? this : parentTransform.root;

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            bool was = gameObject.activeInHierarchy;
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            parentTransform = parent;
            if (parent != null)
                parent.children.Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }
            if (was != gameObject.activeInHierarchy)
                Engine.ActivationChanged(gameObject, !was);
        }

        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found.children.Find(t => t.name == part);
                if (found == null)
                    return null;
            }
            return found;
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            // No scale is applied in this stub, unlike Unity's TransformPoint, which also scales
            // by the transform's scale.
            Vector3 inParent = localRotation * point + localPosition;
            return parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            if (parentTransform != null)
                point = parentTransform.InverseTransformPoint(point);
            return Quaternion.Inverse(localRotation) * (point - localPosition);
        }
    }
}
