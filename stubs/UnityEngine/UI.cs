// Stand-in for Unity's UI components (UnityEngine.UI): what the scripts read and set; a click is
// delivered by invoking onClick.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Material material;
        public bool raycastTarget = true;
    }

    public class Button : Component
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) { listeners.Add(call); }
            public void RemoveAllListeners() { listeners.Clear(); }
            public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
        }

        // Listeners added at run time are not copied with the button.
        internal override Component Clone()
        {
            var b = (Button)base.Clone();
            b.onClick = new ButtonClickedEvent();
            return b;
        }
    }
}
