// Stand-in for UnityEngine.UI and UnityEngine.Events: the widgets' state and events, with nothing drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        protected List<Delegate> calls = new List<Delegate>();
        internal UnityEventBase clone()
        {
            var e = (UnityEventBase)MemberwiseClone();
            e.calls = new List<Delegate>(calls);
            return e;
        }
    }
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }
    }
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in calls.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { public string text = ""; public Color color; }
    public class Image : MonoBehaviour { public Sprite sprite; public float fillAmount = 1; }
    public class Button : MonoBehaviour { public UnityEvent onClick; public bool interactable = true; }
    public class InputField : MonoBehaviour { public string text = ""; }
    public class Dropdown : MonoBehaviour { public Text captionText; }
    public class Canvas : MonoBehaviour { }
    public class Scrollbar : MonoBehaviour
    {
        float _value;
        public UnityEvent<float> onValueChanged;
        public float value
        {
            get => _value;
            set { if (_value == value) return; _value = value; onValueChanged.Invoke(value); }
        }
    }
    public static class LayoutRebuilder { public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { } }
}
