/*
 * Shows a hero's details by handing the whole HeroVO to the info panel that Awake finds under the
 * name DetailsPanel. Its IInteractableTooltip Register and UnRegister do nothing.
 */
using ElroRia.RiftWorlds.MetaLoop.Gacha;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Components
{
    public class HeroFullDetailsTooltip : AnimatedTooltip<HeroVO>, IInteractableTooltip
    {
        private GachaHeroInfoPanel detailsPanel;

        protected override void Awake()
        {
            base.Awake();
            detailsPanel = GetUIComponent<GachaHeroInfoPanel>("DetailsPanel");
        }

        protected override void UpdateViewWithContext(HeroVO context)
        {
            detailsPanel.SetHero(context);
        }

        public void Register()
        {
        }

        public void UnRegister()
        {
        }
    }
}
