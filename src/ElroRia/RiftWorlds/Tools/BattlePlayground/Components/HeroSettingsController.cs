/*
 * Combines a star selector and a level selector into one settings event that carries both values.
 * A star change first looks up the maximum level for that star count and caps the level selector,
 * and then raises the event. A level change or a call to Refresh raises the event directly. Both
 * selectors are found and initialized in Awake, which the other methods depend on.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Services;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.Tools.BattlePlayground.Components
{
	public class HeroSettingsController : BaseUI
	{
		public delegate void SettingsUpdated(int stars, int level);

		public event SettingsUpdated OnSettingsUpdated;

		private LevelSelectController levelSelect;
		private StarSelectController starSelect;

		protected override void Awake()
		{
			base.Awake();
			levelSelect = GetUIComponent<LevelSelectController>("LevelSelector");
			starSelect = GetUIComponent<StarSelectController>("StarSelector");

			levelSelect.Initialize();
			starSelect.Initialize();
		}

		protected override void OnDisable()
		{
			base.OnDisable();
			UnRegister();
			starSelect.UnRegister();
		}

		public void Register()
		{
			levelSelect.Register();
			starSelect.Register();

			starSelect.OnStarsChanged += OnStarsChanged;
			levelSelect.OnLevelChanged += OnLevelChanged;
		}

		private void OnLevelChanged(int level)
		{
			Dispatch();
		}

		private void OnStarsChanged(int stars)
		{
			// SetMaxLevel raises the level selector's own change event. While registered, that
			// event already calls Dispatch, and Dispatch runs once more after it.
			int newMax = ServiceRegistry.Get<HeroProgressionDataService>().GetMaxLevelForStarValue(stars);
			levelSelect.SetMaxLevel(newMax);
			Dispatch();
		}

		public void Refresh()
		{
			Dispatch();
		}

		private void Dispatch()
		{
			// With no subscribers, the event is skipped and nothing else happens.
			if (OnSettingsUpdated != null)
			{
				OnSettingsUpdated(starSelect.Stars, levelSelect.Level);
			}
		}

		public void UnRegister()
		{
			levelSelect.UnRegister();
			starSelect.UnRegister();

			starSelect.OnStarsChanged -= OnStarsChanged;
			levelSelect.OnLevelChanged -= OnLevelChanged;
		}
	}
}
