// Stand-in for Unity UI's graphics (Graphic, Image, Text): hold colour, sprite and text; nothing is drawn.
namespace UnityEngine.UI {
    public class Graphic : MonoBehaviour {
        public virtual Color color { get; set; }
    }

    public class Image : Graphic {
        public Sprite sprite { get; set; }
    }

    public class Text : Graphic {
        string m_Text = "";
        public virtual string text { get => m_Text; set => m_Text = value; }
    }
}
