// Stand-in for TextMesh Pro's TextMeshProUGUI: not the real library.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
