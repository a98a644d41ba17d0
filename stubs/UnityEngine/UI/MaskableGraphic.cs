// Stand-in for the Unity engine: MaskableGraphic, a Graphic that masks can clip (no masking is done here).
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
    }
}
