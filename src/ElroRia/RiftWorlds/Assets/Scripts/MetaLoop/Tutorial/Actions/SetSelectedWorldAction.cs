/*
 * Tutorial action that sets the PvE progress service's current world to a world fixed at
 * construction.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Services;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Selects a world of the map.
    /// </summary>
    public class SetSelectedWorldAction : BaseTutorialAction
    {
        private readonly Worlds world;

        public SetSelectedWorldAction(Worlds world)
        {
            this.world = world;
        }

        public override void PerformAction()
        {
            // Only the current world is changed; no dialog is opened here.
            ServiceRegistry.Get<PvEProgressService>().SetCurrentWorld(world);
        }
    }
}
