/*
 * A tutorial condition that holds while the PvE world that PvEProgressService reports as current
 * has the world type given at construction.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class SelectedWorldCondition : BaseTutorialCondition
    {

        // World that needs to be selected to fulfil the condition
        private readonly Worlds requiredWorld;

        public SelectedWorldCondition(Worlds requiredWorld)
        {
            this.requiredWorld = requiredWorld;
        }

        public override bool IsConditionFulfilled()
        {
            // Check if the required world is selected
            PveWorldMapVO selectedWorld = ServiceRegistry.Get<PvEProgressService>().GetCurrentPvEWorld();
            // The current world is read from the service on every poll, so the result follows
            // later changes of selection.
            if (selectedWorld.World.WorldType == requiredWorld)
                return true;

            return false;
        }
    }
}
