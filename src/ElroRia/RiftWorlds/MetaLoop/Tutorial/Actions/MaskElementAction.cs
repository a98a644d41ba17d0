using ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Masks the screen so only the element's objects take taps.
    /// </summary>
    public class MaskElementAction : BaseTutorialAction
    {
        private readonly ITutorialMaskedElement maskedElement;

        public MaskElementAction(ITutorialMaskedElement maskedElement)
        {
            this.maskedElement = maskedElement;
        }

        public override void PerformAction()
        {
            TutorialMaskHelper.MaskElement(maskedElement);
        }
    }
}
