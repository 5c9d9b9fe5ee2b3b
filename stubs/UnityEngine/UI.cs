// Engine stand-in (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems): the uGUI widgets hold
// what the scripts set; a button press is the host calling the method the button would call.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T>(T arg);
    public partial class UnityEvent<T>
    {
        readonly List<UnityAction<T>> calls = new List<UnityAction<T>>();
        public void Invoke(T v) { foreach (UnityAction<T> a in calls.ToArray()) a(v); }
    }
}

namespace UnityEngine.EventSystems
{
    public partial class UIBehaviour : MonoBehaviour { }
    public partial class BaseEventData { }
    public partial class PointerEventData : BaseEventData { }
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData e); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData e); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData e); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData e); }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public partial class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }
    public partial class MaskableGraphic : Graphic { }

    public partial class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
        public int fontSize = 14;
        public TextAnchor alignment;
    }

    public partial class Image : MaskableGraphic
    {
        public Sprite sprite;
    }

    public partial class RawImage : MaskableGraphic { }

    public partial class Selectable : UIBehaviour
    {
    }

    public partial class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool _isOn;
        public bool isOn { get => _isOn; set { if (_isOn == value) return; _isOn = value; onValueChanged.Invoke(value); } }
    }

    public partial class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue, maxValue = 1f;
        float _value;
        public float value { get => _value; set { float v = Mathf.Clamp(value, minValue, maxValue); if (v == _value) return; _value = v; onValueChanged.Invoke(v); } }
    }

    public partial class InputField : Selectable
    {
        /// <summary>
        /// A plain field here: setting it raises nothing, whereas Unity's InputField.text setter
        /// sends onValueChanged.
        /// </summary>
        public string text = "";
    }
}
