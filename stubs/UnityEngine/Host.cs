// Part of the Unity engine stand-in (see Object.cs): the host's calls. These are not Unity's: they
// do what the engine itself does around the scripts (the player loop, the mouse and screen, asset
// loading, prefabs in Resources, IMGUI input) for the example and the tests.
using System;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// The host's: one frame of the given length (Start, Update, OnGUI, coroutines, due
        /// destroys, a pending scene load, then the mouse's down and up flags are cleared).
        /// </summary>
        public static void Frame(float deltaTime = 1f / 60f) => Engine.Frame(deltaTime);

        /// <summary>
        /// The host's: the mouse's screen position and whether its left button is held.
        /// </summary>
        public static void SetMouse(Vector2 position, bool pressed) => Input.Set(position, pressed);

        /// <summary>
        /// The host's: the screen's size in pixels and its dots per inch.
        /// </summary>
        public static void SetScreen(int width, int height, float dpi) => Screen.Set(width, height, dpi);

        /// <summary>
        /// The host's: loads an asset as Unity's loader does: created, its saved fields set, then
        /// Awake and OnEnable.
        /// </summary>
        public static T CreateAsset<T>(Action<T> savedFields = null) where T : ScriptableObject =>
            (T)Engine.CreateAsset(typeof(T), asset => savedFields?.Invoke((T)asset));

        /// <summary>
        /// The host's: puts a prefab where Resources.Load finds it, under an inactive root kept
        /// across scene loads.
        /// </summary>
        public static void SetResource(string path, Object prefab) => Resources.Put(path, prefab);

        /// <summary>
        /// The host's: types text into the IMGUI text field that follows the given label.
        /// </summary>
        public static void TypeInto(string label, string text) => GUILayout.typed[label] = text;

        /// <summary>
        /// The host's: presses the IMGUI button with the given label once.
        /// </summary>
        public static void Press(string buttonLabel) => GUILayout.pressed.Add(buttonLabel);

        /// <summary>
        /// The host's: clears every object, asset, coroutine, scene, preference and input, for a
        /// fresh start (between two tests).
        /// </summary>
        public static void Clear() => Engine.Clear();
    }
}
