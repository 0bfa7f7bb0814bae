// A plain stand-in for the Unity engine: UI on one overlay canvas, its events and the UI raycast.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    // A rectangle in screen pixels.
    public class RectTransform : Component
    {
        public Rect rect;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T>(T arg0);

    public class UnityEvent<T>
    {
        private readonly List<UnityAction<T>> listeners = new List<UnityAction<T>>();

        public void AddListener(UnityAction<T> call) => listeners.Add(call);

        public void Invoke(T arg0) => listeners.ForEach(call => call(arg0));
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Toggle : Component
    {
        private bool on;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get => on;
            set
            {
                if (on == value)
                    return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }

        public void SetIsOnWithoutNotify(bool value) => on = value;
    }

    public class Dropdown : Component
    {
        public class OptionData
        {
            public string text;
        }

        private int selected;
        public List<OptionData> options = new List<OptionData>();
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();

        public int value
        {
            get => selected;
            set
            {
                // Unity's Dropdown clamps the value to the range of its options; no clamp here, so
                // any int is stored and passed to the listeners.
                if (selected == value)
                    return;
                selected = value;
                onValueChanged.Invoke(value);
            }
        }

        public void AddOptions(List<string> options) => this.options.AddRange(options.Select(o => new OptionData { text = o }));
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;

        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public class EventSystem
    {
        public static EventSystem current = new EventSystem();

        // The active UI objects whose rectangle holds the screen position, the last made (drawn on top) first.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) =>
            raycastResults.AddRange(GameObject.Active<RectTransform>().Where(r => r.rect.Contains(eventData.position))
                .Reverse().Select(r => new RaycastResult { gameObject = r.gameObject }));
    }
}
