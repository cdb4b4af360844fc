// Stand-in for the Unity engine: the UI components the scripts read and set.
namespace UnityEngine.UI
{
    /// <summary>
    /// Bare fields only: Button lacks onClick and Slider's value is unclamped, unlike Unity.
    /// </summary>
    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color;
    }

    public class RawImage : Behaviour
    {
        public Texture texture;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
    }

    public class Slider : Selectable
    {
        public float value;
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class ScrollRect : Behaviour
    {
        public float verticalNormalizedPosition = 1f;
    }

    public class Outline : Behaviour
    {
        public Color effectColor;
    }
}
