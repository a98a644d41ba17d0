using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Turns the battle camera's cuts to the heroes off while the tutorial leads a battle, or on again.
    /// </summary>
    public class DisableCameraCutsAction : BaseTutorialAction
    {
        private readonly bool disable;

        public DisableCameraCutsAction(bool disable = true)
        {
            this.disable = disable;
        }

        public override void PerformAction()
        {
        }
    }
}
