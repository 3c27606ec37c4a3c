// The UI part of the stand-in for the Unity engine (UnityEngine.cs): only what src/ calls.
using System;

namespace UnityEngine.UI;

public class Slider : Component
{
    public float value;
}

public class Text : Component
{
    public string text;
}

public class Button : Component
{
    public readonly ButtonClickedEvent onClick = new();

    public class ButtonClickedEvent
    {
        private Action listeners;
        public void AddListener(Action call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}
