// Part of the Unity engine stand-in (see Object.cs): the engine's own state and loop.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<ScriptableObject> assets = new List<ScriptableObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Object obj, float at)> pendingDestroys = new List<(Object, float)>();
        internal static readonly List<string> sceneNames = new List<string>();
        internal static Scene activeScene = new Scene { name = string.Empty, buildIndex = -1 };
        internal static string pendingScene;
        static readonly Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>
        /// A script's own method by name, private ones and those of its base classes included.
        /// </summary>
        internal static MethodInfo FindMessage(Type type, string name, int parameters)
        {
            if (messages.TryGetValue((type, name, parameters), out MethodInfo found))
                return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters)
                        found = m;
            return messages[(type, name, parameters)] = found;
        }

        /// <summary>
        /// Calls a message; an exception in it is logged and the frame goes on, as in Unity.
        /// </summary>
        internal static void Send(Object target, string name, object arg = null)
        {
            MethodInfo m = (arg != null ? FindMessage(target.GetType(), name, 1) : null) ?? FindMessage(target.GetType(), name, 0);
            try
            {
                m?.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.isEnabled && !b.destroyed && b.gameObject.activeInHierarchy)
                Enable(b);
        }

        internal static void Enable(MonoBehaviour b)
        {
            if (b.onEnabled)
                return;
            b.onEnabled = true;
            Send(b, "OnEnable");
        }

        internal static void Disable(MonoBehaviour b)
        {
            if (!b.onEnabled)
                return;
            b.onEnabled = false;
            Send(b, "OnDisable");
            coroutines.ForEach(c => c.done |= c.owner == b);
        }

        /// <summary>
        /// Wakes or disables the behaviours of an object and its active children; an object being
        /// destroyed is still active while its behaviours are disabled.
        /// </summary>
        internal static void ActivationChanged(GameObject go, bool active)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && !b.destroyed && (!active || go.activeInHierarchy))
                {
                    if (active)
                        Wake(b);
                    else
                        Disable(b);
                }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.active)
                    ActivationChanged(child.gameObject, active);
        }

        internal static ScriptableObject CreateAsset(Type type, Action<ScriptableObject> savedFields)
        {
            var asset = (ScriptableObject)Activator.CreateInstance(type, true);
            asset.name = string.Empty;
            Serializer.InitFields(asset);
            savedFields?.Invoke(asset);
            Serializer.AfterDeserialize(asset);
            assets.Add(asset);
            Send(asset, "Awake");
            Send(asset, "OnEnable");
            return asset;
        }

        internal static void DestroyNow(Object obj)
        {
            // Destroying a Transform does nothing in this stub, while Unity refuses it and logs an
            // error.
            if (obj == null || obj is Transform)
                return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                    ActivationChanged(go, false);
                go.transform.parentTransform?.children.Remove(go.transform);
                // No OnDestroy is sent in this stub, unlike Unity, which calls OnDestroy on the
                // object's scripts and on those of its children.
                MarkDestroyed(go);
                return;
            }
            if (obj is MonoBehaviour b)
                Disable(b);
            // Unity sends OnDestroy to a destroyed script; this stub only sends OnDisable.
            if (obj is Component c)
                c.gameObject.components.Remove(c);
            if (obj is ScriptableObject asset)
            {
                Send(asset, "OnDisable");
                assets.Remove(asset);
            }
            obj.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (Transform child in go.transform.children)
                if (!child.destroyed)
                    MarkDestroyed(child.gameObject);
            go.components.ForEach(c => c.destroyed = true);
            go.destroyed = true;
            objects.Remove(go);
        }

        /// <summary>
        /// Copies the whole hierarchy with every component's serialized fields; references into the
        /// original hierarchy point into the copy.
        /// </summary>
        internal static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
        {
            GameObject source = original is Component component ? component.gameObject : (GameObject)original;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            GameObject copy = CloneTree(source, map, pairs);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = source.transform.position;
            copy.transform.localRotation = source.transform.rotation;
            foreach ((Component from, Component to) in pairs)
            {
                Serializer.CopyFields(from, to, map);
                if (from is Behaviour behaviour)
                    ((Behaviour)to).isEnabled = behaviour.isEnabled;
                Serializer.AfterDeserialize(to);
            }
            if (parent != null)
                copy.transform.SetParent(parent, false);
            if (placed)
            {
                copy.transform.position = position;
                copy.transform.rotation = rotation;
            }
            if (copy.activeInHierarchy)
                ActivationChanged(copy, true);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
                if (!(c is Transform))
                {
                    var to = (Component)Activator.CreateInstance(c.GetType(), true);
                    to.gameObject = copy;
                    copy.components.Add(to);
                    map[c] = to;
                    pairs.Add((c, to));
                }
            foreach (Transform child in source.transform.children)
            {
                Transform childCopy = CloneTree(child.gameObject, map, pairs).transform;
                childCopy.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy);
            }
            return copy;
        }

        internal static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            var behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
                foreach (Component c in go.components)
                    if (c is MonoBehaviour b)
                        behaviours.Add(b);
            foreach (MonoBehaviour b in behaviours)
                if (!b.started && b.onEnabled && !b.destroyed)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            // This stub sends only Update and OnGUI, once each per frame, unlike Unity, which also
            // sends FixedUpdate and LateUpdate and may call OnGUI several times a frame for its
            // layout and repaint events.
            foreach (string message in new[] { "Update", "OnGUI" })
                foreach (MonoBehaviour b in behaviours)
                    if (b.started && b.onEnabled && !b.destroyed)
                        Send(b, message);
            foreach (Coroutine co in coroutines.ToArray())
                if (!co.done && co.frame < Time.frameCount && Ready(co.routine.Current))
                    Step(co);
            coroutines.RemoveAll(co => co.done);
            foreach ((Object obj, float at) due in pendingDestroys.ToArray())
                if (due.at <= Time.time)
                {
                    pendingDestroys.Remove(due);
                    DestroyNow(due.obj);
                }
            if (pendingScene != null)
                LoadPendingScene();
            Input.EndFrame();
        }

        static bool Ready(object wait)
        {
            if (wait is WaitForSeconds seconds)
                return Time.time >= seconds.until;
            if (wait is AsyncOperation operation)
                return operation.isDone;
            if (wait is Coroutine nested)
                return nested.done;
            return true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, System.Collections.IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            co.frame = Time.frameCount;
            try
            {
                co.done = !co.routine.MoveNext();
            }
            catch (Exception e)
            {
                co.done = true;
                Debug.LogException(e);
            }
            if (!co.done && co.routine.Current is WaitForSeconds seconds)
                seconds.until = Time.time + seconds.seconds;
        }

        static void LoadPendingScene()
        {
            string name = pendingScene;
            pendingScene = null;
            // Unity loads the new scene's saved objects; this stub only destroys the old roots and
            // records the name.
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.persistent)
                    DestroyNow(go);
            if (!sceneNames.Contains(name))
                sceneNames.Add(name);
            // Here the build index is the order in which a scene name was first loaded, not its
            // place in Unity's build settings.
            activeScene = new Scene { name = name, buildIndex = sceneNames.IndexOf(name) };
            SceneManager.Loaded(activeScene);
        }

        internal static void Clear()
        {
            foreach (GameObject go in objects.ToArray())
                MarkDestroyed(go);
            assets.ForEach(a => a.destroyed = true);
            assets.Clear();
            coroutines.Clear();
            pendingDestroys.Clear();
            sceneNames.Clear();
            activeScene = new Scene { name = string.Empty, buildIndex = -1 };
            pendingScene = null;
            SceneManager.Reset();
            Time.Reset();
            Input.Reset();
            Screen.Reset();
            Application.Reset();
            PlayerPrefs.values.Clear();
            Resources.Reset();
            GUILayout.Reset();
        }
    }
}
