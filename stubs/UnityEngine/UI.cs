// Engine stand-in (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems): the uGUI widgets hold
// what the scripts set; a button press is the host calling the method the button would call.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T>(T arg);
    public partial class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction a) => calls.Add(a);
        public void RemoveListener(UnityAction a) => calls.Remove(a);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke() { foreach (UnityAction a in calls.ToArray()) a(); }
    }
    public partial class UnityEvent<T>
    {
        readonly List<UnityAction<T>> calls = new List<UnityAction<T>>();
        public void AddListener(UnityAction<T> a) => calls.Add(a);
        public void RemoveListener(UnityAction<T> a) => calls.Remove(a);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke(T v) { foreach (UnityAction<T> a in calls.ToArray()) a(v); }
    }
}

namespace UnityEngine.EventSystems
{
    public partial class UIBehaviour : MonoBehaviour { }
    public partial class EventSystem : UIBehaviour { public static EventSystem current; }
    public partial class BaseEventData { }
    public partial class PointerEventData : BaseEventData { public Vector2 position; public Vector2 delta; }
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
        public Material material;
        public bool raycastTarget = true;
        public RectTransform rectTransform => transform as RectTransform;
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
        public void CrossFadeColor(Color c, float duration, bool ignoreTimeScale, bool useAlpha) { color = c; }
        public virtual void SetAllDirty() { }
    }
    public partial class MaskableGraphic : Graphic { }

    public partial class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
        public Font font;
        public int fontSize = 14;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public float lineSpacing = 1f;
        public bool supportRichText = true;
        public bool resizeTextForBestFit;
    }

    public partial class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        public Sprite sprite;
        public Sprite overrideSprite;
        public Type type;
        public FillMethod fillMethod;
        public float fillAmount = 1f;
        public bool fillClockwise = true;
        public bool preserveAspect;
        public void SetNativeSize() { }
    }

    public partial class RawImage : MaskableGraphic { public Texture texture; public Rect uvRect = new Rect(0, 0, 1, 1); }

    public partial class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
        public Image image { get => targetGraphic as Image; set => targetGraphic = value; }
    }

    public partial class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public partial class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool _isOn;
        public Graphic graphic;
        public ToggleGroup group;
        public bool isOn { get => _isOn; set { if (_isOn == value) return; _isOn = value; onValueChanged.Invoke(value); } }
    }
    public partial class ToggleGroup : UIBehaviour { public bool allowSwitchOff; }

    public partial class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue, maxValue = 1f;
        public bool wholeNumbers;
        float _value;
        public float value { get => _value; set { float v = Mathf.Clamp(value, minValue, maxValue); if (v == _value) return; _value = v; onValueChanged.Invoke(v); } }
        public float normalizedValue { get => maxValue == minValue ? 0 : (value - minValue) / (maxValue - minValue); set => this.value = minValue + value * (maxValue - minValue); }
        public RectTransform fillRect, handleRect;
    }

    public partial class Scrollbar : Selectable { public float value, size; }
    public partial class ScrollRect : UIBehaviour { public Vector2 normalizedPosition; public float horizontalNormalizedPosition, verticalNormalizedPosition; public RectTransform content; }

    public partial class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        public SubmitEvent onEndEdit = new SubmitEvent();
        public string text = "";
        public Text textComponent;
        public int characterLimit;
    }

    public partial class Dropdown : Selectable { public int value; }
    public partial class Outline : UIBehaviour { public Color effectColor; }
    public partial class Shadow : UIBehaviour { public Color effectColor; }
    public partial class CanvasScaler : UIBehaviour { }
    public partial class GridLayoutGroup : UIBehaviour { }
    public partial class LayoutElement : UIBehaviour { }
    public partial class Mask : UIBehaviour { }
}
