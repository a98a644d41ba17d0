/*
 * Shows one hero as a cell in a scrolling list, filling its icon, star, mana cost, favorite, type
 * and leader-skill indicators either from a HeroVO or from a bare configuration id. UpdateView and
 * UpdateViewWithConfigID look up the hero configuration through ServiceRegistry and then call the
 * individual setters. Those setters also store quality, level and mana cost in fields that
 * CompareTo uses for ordering. Id is kept on the DragElement fetched in Awake, so Id cannot be
 * used before Awake has run. The HeroVO stored by UpdateView is exposed as the tooltip context,
 * and the config-id path clears it to null.
 */
using System;
using DG.Tweening;
using static ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase
{
	public abstract class BaseHeroButton : ScrollListCellView<HeroVO>, ISelectable, IPointerClickHandler, ITooltipElement<HeroVO>
	{
		#region Inspector

		[SerializeField]
		protected Image heroImage;

		[SerializeField]
		protected BaseLabel manacostText;

		[SerializeField]
		protected Image manacostBackground;

		[SerializeField]
		protected Material greyOutMaterial;

		[SerializeField]
		protected Transform buttonPanel;

		[SerializeField]
		protected GameObject[] stars;

		[SerializeField]
		protected Image heroTypeImage;

		[SerializeField]
		protected GameObject favoriteImage;

		[SerializeField]
		protected Image leaderImage;

		[SerializeField]
		protected Image leaderImageInvIcon;

		[SerializeField]
		protected CanvasGroup visibilityControl;

		#endregion

		public event Action<long> Select;

		#region Public

		/// <summary>
		/// Sort keys for CompareTo, stored by SetManacost, SetQualityStars and SetLevel rather than
		/// read from the HeroVO.
		/// </summary>
		protected int heroManacost;
		protected int heroQuality;
		protected int heroLevel;

		/// <summary>
		/// Set by UpdateView and cleared by UpdateViewWithConfigID; TooltipContext returns it
		/// unchanged.
		/// </summary>
		private HeroVO heroVo;

		/// <summary>
		/// Reads and writes go straight to the DragElement cached in Awake; dragElement is null
		/// until then.
		/// </summary>
		public long Id
		{
			get { return dragElement.Id; }
			set { dragElement.Id = value; }
		}

		/// <summary>
		/// Sorts ascending by quality, then level, then mana cost, with Id as the last tie-breaker.
		/// Example: two heroes with quality 3 and level 10 but costs 4 and 6 give manacostCompare
		/// -1, so the cost-4 hero sorts first.
		/// </summary>
		public int CompareTo(BaseHeroButton other)
		{
			int qualityCompare = heroQuality.CompareTo(other.heroQuality);
			if (qualityCompare == 0)
			{
				int heroLevelCompare = heroLevel.CompareTo(other.heroLevel);
				if (heroLevelCompare == 0)
				{
					int manacostCompare = heroManacost.CompareTo(other.heroManacost);
					if (manacostCompare == 0)
					{
						return Id.CompareTo(other.Id);
					}
					return manacostCompare;
				}
				return heroLevelCompare;
			}
			return qualityCompare;
		}

		private DragElement dragElement;

		public void OnPointerClick(PointerEventData eventData)
		{
		}

		/// <summary>
		/// DOComplete finishes any running punch tween first, so repeated selection does not stack
		/// scale changes. Selecting moves the button panel to the selected background's local
		/// position, and deselecting puts it back at zero. Nothing happens without a
		/// SelectedBackground.
		/// </summary>
		public override void SetSelected(bool selected)
		{
			if (SelectedBackground != null)
			{
				SelectedBackground.transform.DOComplete();

				if (selected)
				{
					buttonPanel.transform.localPosition = SelectedBackground.GetComponent<RectTransform>().localPosition;
					SelectedBackground.transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.0f), 0.3f, 10, 1);
				}
				else
				{
					buttonPanel.transform.localPosition = Vector3.zero;
				}

				SelectedBackground.SetActive(selected);
			}
		}

		public void SetSemitransparent(bool semitransparent)
		{
			// Only the CanvasGroup alpha changes: 0.3 when semitransparent, 1 otherwise.
			visibilityControl.alpha = semitransparent ? 0.3f : 1.0f;
		}

		/// <summary>
		/// The display method for a hero.
		/// </summary>
		/// <param name="hero">The Hero object to show</param>
		public override void UpdateView(HeroVO hero)
		{
			// Stored before the lookups, so TooltipContext reflects this hero even if a later step
			// throws.
			heroVo = hero;

			var heroConfig =
				ServiceRegistry
					.Get<HeroConfigurationService>().GetHeroConfiguration(hero.ConfigId);
			var heroBalancingConfig = heroConfig.Balancing;

			SetHeroPicture(HeroIconProvider.GetAsset(heroBalancingConfig.Id));
			SetQualityStars(hero.StarValue);
			SetManacost(heroBalancingConfig.BaseManaValue);
			SetFavorite(hero.Favorite);
			SetHeroTypePicture(heroBalancingConfig.Type);

			var leaderSkillConfig = ServiceRegistry.Get<HeroSkillService>().GetLeaderSkillConfiguration(hero);
			SetLeaderSkillImage(leaderSkillConfig);

			// A missing sprite only logs a warning; the rest of the view is still filled.
			if (heroImage.sprite == null)
			{
				Log.Warning(LogCategory.UI, 1, $"No hero icon set for hero {heroBalancingConfig.HeroName}");
			}
		}

		public virtual void UpdateViewWithConfigID(int configId)
		{
			// A config-only display has no HeroVO, so the tooltip context becomes null.
			heroVo = null;

			var heroConfig =
				ServiceRegistry
					.Get<HeroConfigurationService>().GetHeroConfiguration(configId);
			var heroBalancingConfig = heroConfig.Balancing;

			SetHeroPicture(HeroIconProvider.GetAsset(configId));

			// Every star is hidden because there is no star value; heroQuality keeps its previous
			// value.
			for (int i = 0, count = stars.Length; i < count; ++i)
			{
				stars[i].SetActive(false);
			}

			SetManacost(heroBalancingConfig.BaseManaValue);
			SetFavorite(false);
			SetHeroTypePicture(heroBalancingConfig.Type);

			var leaderSkillConfig = ServiceRegistry.Get<HeroSkillService>().GetLeaderSkillConfiguration(configId);
			SetLeaderSkillImage(leaderSkillConfig);

			if (heroImage.sprite == null)
			{
				Log.Warning(LogCategory.UI, 1, $"No hero icon set for hero {heroBalancingConfig.HeroName}");
			}
		}

		/// <summary>
		/// Sets the Leader Skill Image from Hero Frame. Looks like the heroIcon but transparent. defaults to inactive
		/// </summary>
		private void SetLeaderSkillImage(SkillConfigurationVO leaderSkillConfigurationVo)
		{
			//if the leader skill type is null, means no leader skill available and hide the Image for the hero
			bool active = leaderSkillConfigurationVo != null;

			// The inverse leader icon is optional; without it the leader-skill state is not shown.
			if (leaderImageInvIcon != null)
			{
				leaderImageInvIcon.gameObject.SetActive(active);
			}
		}

		public void SetQualityStars(int quality)
		{
			heroQuality = quality;

			// Shows only the star whose one-based index equals quality: quality 3 activates only
			// stars[2], and quality 0 or above stars.Length shows none.
			for (int i = 0, count = stars.Length; i < count; ++i)
			{
				stars[i].SetActive(i + 1 == quality);
			}
		}

		public void SetManacost(int manacost)
		{
			heroManacost = manacost;
			manacostText.SetLabel(heroManacost.ToString());
		}

		/// <summary>
		/// The base class only records the level for sorting and does not use isMax.
		/// </summary>
		public virtual void SetLevel(int level, bool isMax)
		{
			heroLevel = level;
		}

		/// <summary>
		/// A null material makes the Image fall back to its default UI material, which undoes the
		/// grey-out.
		/// </summary>
		public void SetEnabled(bool enabled)
		{
			if (enabled)
			{
				heroImage.material = null;
			}
			else
			{
				heroImage.material = greyOutMaterial;
			}
		}

		/// <summary>
		/// Sets the small hero icon image.
		/// </summary>
		/// <param name="icon">Icon.</param>
		public void SetHeroPicture(Sprite icon)
		{
			heroImage.sprite = icon;
		}

		public void SetHeroTypePicture(HeroTypes type)
		{
			heroTypeImage.sprite = HeroTypesIconProvider.GetAsset(type);
		}

		public virtual void SetFavorite(bool favorite)
		{
			if (favoriteImage != null)
			{
				favoriteImage.SetActive(favorite);
			}
		}

		/// <summary>
		/// A leader hides the inverse icon even if SetLeaderSkillImage turned it on. A later
		/// UpdateView can turn it back on, so call order matters.
		/// </summary>
		public virtual void SetLeader(bool leader)
		{
			if (leaderImage != null)
			{
				leaderImage.gameObject.SetActive(leader);
			}

			if (leader && leaderImageInvIcon != null)
			{
				leaderImageInvIcon.gameObject.SetActive(false);
			}
		}

		#endregion

		#region Lifecycle

		/// <summary>
		/// Caches the DragElement that Id depends on, then starts unselected, not favorite and with
		/// the leader image hidden.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			dragElement = GetComponent<DragElement>();
			SetSelected(false);
			SetFavorite(false);
			if (leaderImage != null)
			{
				leaderImage.gameObject.SetActive(false);
			}
		}

		#endregion

		#region Implement ITooltipElement

		/// <summary>
		/// Explicit interface implementation that returns this component's own GameObject.
		/// </summary>
		GameObject ITooltipElement<HeroVO>.gameObject
		{
			get { return gameObject; }
		}

		/// <summary>
		/// Get the Tool stored
		/// </summary>
		public HeroVO TooltipContext
		{
			get { return heroVo;  }
		}

		#endregion
	}
}
