// Part of the Unity engine stand-in (see Object.cs): events, UI components and IMGUI. There is no
// layout or drawing: the components keep what the scripts set.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public class UnityEvent
    {
        /// <summary>
        /// Only listeners added with AddListener exist here; unlike Unity, no listeners set in the
        /// inspector are kept or called.
        /// </summary>
        [NonSerialized] UnityAction listeners;

        public void AddListener(UnityAction call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }

    [Serializable]
    public class UnityEvent<T0>
    {
        [NonSerialized] UnityAction<T0> listeners;

        public void AddListener(UnityAction<T0> call) => listeners += call;
        public void Invoke(T0 arg0) => listeners?.Invoke(arg0);
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }

    public class PointerEventData
    {
        public Vector2 position { get; set; }

        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult { }

    public interface IEventSystemHandler { }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text;
    }

    public class Image : Graphic
    {
        [SerializeField] float fill = 1f;

        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class InputField : Selectable
    {
        public string text = string.Empty;
    }

    public class Slider : Selectable
    {
        public float minValue;
        public float maxValue = 1f;
        [SerializeField] float current;

        public float value { get => current; set => current = Mathf.Clamp(value, minValue, maxValue); }
    }

    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            public string text;

            public OptionData() { }

            public OptionData(string text) { this.text = text; }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int> { }

        public Text captionText;
        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();
        [SerializeField] int selected;

        /// <summary>
        /// Clamped to the options; a change is shown and sent to the listeners.
        /// </summary>
        public int value
        {
            get => selected;
            set
            {
                if (value == selected || options.Count == 0)
                    return;
                selected = Math.Clamp(value, 0, options.Count - 1);
                RefreshShownValue();
                onValueChanged.Invoke(selected);
            }
        }

        public void RefreshShownValue()
        {
            if (captionText != null && options.Count > 0)
                captionText.text = options[selected].text;
        }

        public void ClearOptions()
        {
            options.Clear();
            selected = 0;
        }

        public void AddOptions(List<OptionData> newOptions) => options.AddRange(newOptions);
    }

    public class GraphicRaycaster : MonoBehaviour
    {
        /// <summary>
        /// With no layout there is no graphic under any point.
        /// </summary>
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList) { }
    }
}

namespace UnityEngine
{
    /// <summary>
    /// IMGUI without drawing: a text field after a label gives what the host typed for that label,
    /// and a button is pressed once when the host pressed its label.
    /// </summary>
    public static class GUILayout
    {
        internal static readonly Dictionary<string, string> typed = new Dictionary<string, string>();
        internal static readonly HashSet<string> pressed = new HashSet<string>();
        static string lastLabel;

        public static void Label(string text) => lastLabel = text;

        public static string TextField(string text) => lastLabel != null && typed.Remove(lastLabel, out string newText) ? newText : text;

        public static bool Button(string text) => pressed.Remove(text);

        public static void Space(float pixels) { }

        internal static void Reset()
        {
            typed.Clear();
            pressed.Clear();
            lastLabel = null;
        }
    }
}
