// Stand-in for Unity's UI components (UnityEngine.UI): they keep what the scripts show (text, sprite,
// fill, colour, value, interactable); nothing is drawn. A UI component gives its object a RectTransform.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public RectTransform rectTransform => transform as RectTransform ?? RectTransform.Replace(gameObject);
        internal override void OnAdded() { _ = rectTransform; }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable { }

    public class Scrollbar : Selectable
    {
        public float value { get; set; }
    }
}
