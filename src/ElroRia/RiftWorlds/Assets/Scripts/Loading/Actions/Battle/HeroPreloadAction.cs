/*
 * Preloads one hero by config id: its prefab when asked, its hero trigger collection, and a
 * SkillPreloadAction for each skill slot with a positive id, all run as children of this
 * composite.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.Loading.Actions.Battle
{
	public class HeroPreloadAction : ScenePreloadActionComposite
	{
		private readonly int heroConfigId;
		private readonly bool includePrefab;

		/// <summary>
		/// Prefab loading is on by default.
		/// </summary>
		public HeroPreloadAction(int configId) : this(configId, true)
		{
			//intentionally blank
		}

		public HeroPreloadAction(int configId, bool includePrefab)
		{
			heroConfigId = configId;
			this.includePrefab = includePrefab;
		}

		protected override void DoLoad()
		{
			HeroConfigurationService heroConfigurationService = ServiceRegistry.Get<HeroConfigurationService>();
			// The configuration is looked up when loading starts, not when the action is built.
			HeroConfigurationVO heroConfiguration = heroConfigurationService.GetHeroConfiguration(heroConfigId);
			if (includePrefab)
			{
				AddAction(new ResourcePreloadAction<UnityEngine.GameObject>(heroConfiguration.Externals.PathPrefab));
			}

			AddAction(new TriggerCollectionPreloadAction(TriggerCollectionDataStore.GetHeroTriggers(heroConfigId)));
			AddSkill(heroConfiguration.Behaviour.LeaderSkillId);
			AddSkill(heroConfiguration.Behaviour.AwakenedSkillId);
			AddSkill(heroConfiguration.Behaviour.BasicSkillId);
			AddSkill(heroConfiguration.Behaviour.ExtraSkillId);
			AddSkill(heroConfiguration.Behaviour.UltimateSkillId);

			base.DoLoad();
		}

		private void AddSkill(int skillId)
		{
			// Skill ids of zero or below add no action; with slots 12, 0, 30, 0, 0 only two skill
			// actions are added, and the hero still loads.
			if (skillId > 0)
			{
				AddAction(new SkillPreloadAction(skillId));
			}
		}
	}
}
