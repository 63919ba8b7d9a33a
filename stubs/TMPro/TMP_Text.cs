// Stand-in for TextMesh Pro's text components: hold the text; nothing is drawn.
namespace TMPro {
    public class TMP_Text : UnityEngine.UI.Graphic {
        string m_text = "";
        public virtual string text { get => m_text; set => m_text = value; }
        public void SetText(string text) { this.text = text; }
    }

    public class TextMeshProUGUI : TMP_Text { }
}
