// Stand-in for Unity's UI package (UnityEngine.UI) and UnityEngine.Events: Text, Image, Button,
// Toggle, Slider, ScrollRect and CanvasGroup hold their state, and UnityEvent calls its listeners.
// The host presses a Button through Click, as a touch would.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        internal bool pressed;
        public bool IsPressed() { return pressed; }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>A touch on the button: its onClick listeners run when it can be pressed.</summary>
        public bool Click()
        {
            if (!interactable || !isActiveAndEnabled) return false;
            onClick.Invoke();
            return true;
        }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        public ToggleGroup group;
        bool on;
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                // In a group, turning one on turns the others off first.
                if (value && group != null)
                    foreach (Toggle other in group.toggles) if (other != this) other.isOn = false;
                onValueChanged.Invoke(value);
            }
        }

        /// <summary>A touch on the toggle: it turns on in a group, and flips on its own.</summary>
        public bool Click()
        {
            if (!interactable || !isActiveAndEnabled) return false;
            isOn = group != null || !isOn;
            return true;
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        public readonly List<Toggle> toggles = new List<Toggle>();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue = 0f, maxValue = 1f;
        float current;
        public float value
        {
            get { return current; }
            set { float v = Mathf.Clamp(value, minValue, maxValue); if (v == current) return; current = v; onValueChanged.Invoke(v); }
        }
    }

    /// <summary>A list dragged sideways by the finger: dragWidth pixels scroll it end to end.</summary>
    public class ScrollRect : MonoBehaviour
    {
        public float horizontalNormalizedPosition;
        public float dragWidth = 1000f;
        Vector3 last;
        bool dragging;

        void Update()
        {
            if (Input.GetMouseButtonDown(0)) { dragging = true; last = Input.mousePosition; }
            if (!Input.GetMouseButton(0)) { dragging = false; return; }
            if (!dragging) return;
            float dx = Input.mousePosition.x - last.x;
            horizontalNormalizedPosition = Mathf.Clamp01(horizontalNormalizedPosition - dx / dragWidth);
            last = Input.mousePosition;
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool interactable = true;
    }
}
