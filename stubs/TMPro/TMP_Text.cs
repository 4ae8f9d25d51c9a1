// Stand-in for TextMesh Pro's TMP_Text: not the real library.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField]
        protected string m_text;

        public virtual string text
        {
            get { return m_text; }
            set { m_text = value; }
        }
    }
}
