/*
 * Scale-animated tooltip for adventure zone contexts; its view ignores the context, so SetContext
 * only stores it, and Awake adds nothing beyond the base setup.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Components
{
    public class DifficultyLockedTooltip: AnimatedTooltip<IPvEAdventureZoneEntity>
    {
        protected override void Awake()
        {
            base.Awake();
        }

        protected override void UpdateViewWithContext(IPvEAdventureZoneEntity context)
        {          
        }
    }
}
