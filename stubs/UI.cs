// Stand-in for Unity's UI (namespace UnityEngine.UI) and its events (UnityEngine.Events): only
// the members that src/, the scenes and the player call. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Events {
    public delegate void UnityAction();

    public class UnityEvent {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke() {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI {
    using UnityEngine.Events;

    public class Button : MonoBehaviour {
        public bool interactable = true;
        public readonly UnityEvent onClick = new UnityEvent();
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Text : MonoBehaviour {
        public string text = "";
        public Color color;
    }

    public class Image : MonoBehaviour {
        public Sprite sprite;
        public Color color;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }
}
