// Stand-in for Unity UI's Text: not the real library.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        [SerializeField]
        protected string m_Text = string.Empty;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }

        [SerializeField]
        protected Font m_Font;

        public Font font
        {
            get { return m_Font; }
            set { m_Font = value; }
        }
    }
}
