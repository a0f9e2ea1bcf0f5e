// Stand-in for the Unity engine's UI and event types: only the members that the scripts in src/
// call, and Invoke, which the host calls for a click or an ended edit.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private readonly List<Action> listeners = new List<Action>();

        public void AddListener(Action call) => listeners.Add(call);

        public void Invoke() => listeners.ForEach(call => call());
    }

    public class UnityEvent<T0>
    {
        private readonly List<Action<T0>> listeners = new List<Action<T0>>();

        public void AddListener(Action<T0> call) => listeners.Add(call);

        public void Invoke(T0 arg0) => listeners.ForEach(call => call(arg0));
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class InputField : Component
    {
        public string text { get; set; } = "";
        public UnityEvent<string> onEndEdit { get; } = new UnityEvent<string>();
    }

    public class Button : Component
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Text : Component
    {
        public string text { get; set; } = "";
    }
}

// InterfaceManager names this namespace in a using and calls nothing in it.
namespace UnityEngine.SceneManagement
{
}
