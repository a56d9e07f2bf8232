// Stand-in for Unity's UI (UnityEngine.UI): graphics, text, buttons, toggles, sliders, canvases.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public Material material;
        public RectTransform rectTransform => (RectTransform)transform;
    }
    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }
    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
        public Image image => targetGraphic as Image;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class ToggleGroup : MonoBehaviour { }
    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public Graphic graphic;
        [SerializeField] bool m_IsOn;
        [SerializeField] ToggleGroup m_Group;
        public ToggleGroup group { get => m_Group; set => m_Group = value; }
        public bool isOn
        {
            get => m_IsOn;
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                // In this stub the graphic is switched by enabling or disabling it; Unity's Toggle
                // keeps it enabled and fades its alpha instead.
                if (graphic != null) graphic.enabled = value;
                // Other toggles are found by searching for ones that share the group, where
                // Unity's ToggleGroup turns off the toggles registered with it.
                if (value && m_Group != null)
                    foreach (var other in m_Group.GetComponentsInChildren<Toggle>(true).Concat(Object.FindObjectsOfType<Toggle>()).Distinct())
                        if (other != this && other.m_Group == m_Group) other.isOn = false;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        [SerializeField] float m_Value, m_MinValue, m_MaxValue = 1;
        public float value
        {
            get => m_Value;
            set
            {
                var v = Mathf.Clamp(value, m_MinValue, m_MaxValue);
                if (v == m_Value) return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

}

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }
    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true;
    }
}
