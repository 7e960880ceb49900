// Stand-in for the Unity engine, written for this project from the game scripts' calls: not Unity's code.
// The UI components; the example's show prints what they hold.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class Scrollbar : Selectable
    {
        public float value;
    }

    public class Slider : Selectable
    {
        float current;
        public float value { get => current; set => current = Mathf.Clamp(value, 0, 1); }
    }

    // Shows what is typed in its text component.
    public class InputField : Selectable
    {
        string current = "";
        public Text textComponent;

        public string text
        {
            get => current;
            set
            {
                current = value;
                if (textComponent) textComponent.text = value;
            }
        }
    }

    // The caption shows the chosen option.
    public class Dropdown : Selectable
    {
        readonly List<string> options = new List<string>();
        int current;
        public Text captionText;

        public int value
        {
            get => current;
            set
            {
                current = value;
                Refresh();
            }
        }

        public void AddOptions(List<string> options)
        {
            this.options.AddRange(options);
            Refresh();
        }

        void Refresh()
        {
            if (captionText && current >= 0 && current < options.Count) captionText.text = options[current];
        }
    }
}
