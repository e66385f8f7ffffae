// Stand-in for the Unity engine's UnityEngine.UI: Graphic, Image, Text, Selectable, Button, Slider, InputField.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        float fill = 1f;
        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        float current;

        // Clamped to 0..1; onValueChanged runs when the value changes.
        public float value
        {
            get { return current; }
            set
            {
                // In this stub the value is always clamped to 0..1, whereas a Unity slider clamps
                // to its minValue and maxValue, which only default to 0 and 1.
                float v = Math.Clamp(value, 0f, 1f);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        // The host sends onEndEdit when typing ends.
        public SubmitEvent onEndEdit = new SubmitEvent();
        public string text = "";
    }
}
