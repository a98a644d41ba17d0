/*
 * Binds the generic tab panel to HeroDetailsState and adds no behaviour of its own.
 */
using ElroRia.RiftWorlds.Assets.Scripts.UI.impl;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Enums;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.impl
{
	public class HeroDetailsTabPanel : GenericTabPanel<HeroDetailsState>
	{
		public HeroDetailsTabPanel()
		{

		}
	}
}
