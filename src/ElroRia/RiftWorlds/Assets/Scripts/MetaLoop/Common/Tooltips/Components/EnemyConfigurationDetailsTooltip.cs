/*
 * Shows an enemy unit's details in an info panel that Awake finds by name. Each SetContext passes
 * the unit's configuration id, level and star level to that panel, and the IInteractableTooltip
 * Register and UnRegister do nothing.
 */
using ElroRia.RiftWorlds.MetaLoop.Gacha;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Components
{
    public class EnemyConfigurationDetailsTooltip : AnimatedTooltip<IBattleUnitEntity>, IInteractableTooltip
    {
        private GachaHeroInfoPanel detailsPanel;

        protected override void Awake()
        {
            base.Awake();
            detailsPanel = GetUIComponent<GachaHeroInfoPanel>("DetailsPanel");
        }

        protected override void UpdateViewWithContext(IBattleUnitEntity context)
        {
            detailsPanel.SetFromData(context.ConfigurationId, context.Level, context.StarLevel);
        }

        public void Register()
        {
        }

        public void UnRegister()
        {
        }
    }
}
