/*
 * List cell that shows one gacha ticket: its icon, name, star range and owned amount. UpdateView
 * looks up the ticket's configuration by ConfigId, fetches the icon sprite keyed by the
 * configuration Id, and attaches the ticket as tooltip context on the image object.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Elements;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Gacha
{
	public class GachaItemView : ScrollListCellView<TicketVO>
	{
		private Image gachaImage;

		private BaseLabel nameLabel;

		private BaseLabel starsLabel;

		private BaseLabel countLabel;

		protected override void Awake()
		{
			base.Awake();
			gachaImage = GetUIComponent<Image>("ImagePanel/Image");
			nameLabel = GetUIComponent<BaseLabel>("NameLabel");
			starsLabel = GetUIComponent<BaseLabel>("StarsLabel");
			countLabel = GetUIComponent<BaseLabel>("CountPanel/CountLabel");
		}

		public override void UpdateView(TicketVO ticket)
		{
			GachaTicketConfigurationVO gachaTicketConfiguration = ServiceRegistry.Get<GachaConfigurationService>().GetGachaTicketConfiguration(ticket.ConfigId);
			Sprite gachaSprite = AssetsDatabase.GachaTicketsIconProvider.GetAsset(gachaTicketConfiguration.Id);
			gachaImage.sprite = gachaSprite;
			nameLabel.SetLabel(gachaTicketConfiguration.Name);
			// Format "0" prints the amount with no decimals or group separators, for example 12
			// gives "12".
			countLabel.SetLabel(ticket.Amount.ToString("0"));
			starsLabel.SetLabel(GetTicketStarsString(gachaTicketConfiguration.MinStars, gachaTicketConfiguration.MaxStars));
			gachaImage.gameObject.RequireComponent<TicketTooltipElement>().TooltipContext = ticket;
		}

		private string GetTicketStarsString(int minStars, int maxStars)
		{
			// For example MinStars 3 and MaxStars 5 give "3-5"; equal values still print a range
			// such as "4-4".
			return $"{minStars}-{maxStars}";
		}
	}
}
