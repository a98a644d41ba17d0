/*
 * Preloads the effects and sounds triggered by one skill: it makes sure the skill configuration
 * provider is loaded, then adds a TriggerCollectionPreloadAction for the skill's triggers and
 * starts it.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.Services.External.api;

namespace ElroRia.RiftWorlds.Assets.Scripts.Loading.Actions.Battle
{
	public class SkillPreloadAction : ScenePreloadActionComposite
	{
		private int skillConfigId;

		public SkillPreloadAction(int configId)
		{
			skillConfigId = configId;
		}

		protected override void DoLoad()
		{
			ISkillConfigurationProvider skillConfigurationProvider = ExternalDependenciesRegistry.Get<ISkillConfigurationProvider>();
			// Called before the skill triggers are fetched.
			skillConfigurationProvider.EnsureLoaded();
			AddAction(new TriggerCollectionPreloadAction(TriggerCollectionDataStore.GetSkillTriggers(skillConfigId)));
			base.DoLoad();
		}
	}
}
