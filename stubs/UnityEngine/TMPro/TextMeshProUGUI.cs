// Stand-in for TextMesh Pro (compiled into the engine stand-in): TextMeshProUGUI, TextMesh Pro's text on a
// UI canvas.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
