// Stand-in for the game engine's user interface components (no part of the game): they hold what is
// shown and the calls that a click or an edit makes.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {
    public class UnityEvent {
        readonly List<Action> calls = new List<Action>();

        public void AddListener(Action call) {
            calls.Add(call);
        }

        public void Invoke() {
            calls.ForEach(call => call());
        }
    }

    public class UnityEvent<T> {
        readonly List<Action<T>> calls = new List<Action<T>>();

        public void AddListener(Action<T> call) {
            calls.Add(call);
        }

        public void Invoke(T arg) {
            calls.ForEach(call => call(arg));
        }
    }
}

namespace UnityEngine.UI {
    public class Graphic : Behaviour {
        public Color color = Color.white;
    }

    public class Text : Graphic {
        public string text = "";
    }

    public class Image : Graphic {
        public Sprite sprite;
    }

    public class Button : Behaviour {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();

        /// <summary>The Image on the button's own object.</summary>
        public Image image => GetComponent<Image>();
    }

    public class InputField : Behaviour {
        public string text = "";
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();
    }
}
