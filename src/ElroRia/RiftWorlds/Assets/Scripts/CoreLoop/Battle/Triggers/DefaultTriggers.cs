/*
 * Gives shared access to the hero, skill and particle default trigger collections, each loaded
 * through ResourceManager from a TriggerCollectionSO at a fixed resource path. The collection
 * properties load on first access and cache the result in a static field, so every caller shares
 * the same instance.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers
{
	public static class DefaultTriggers
	{
		private static TriggerCollection heroTriggers;

		private static TriggerCollection skillTriggers;

		private static TriggerCollection particleTriggers;

		static readonly string DefaultHeroTriggerPath = "Triggers/DefaultHeroTriggers";

		static readonly string DefaultSkillTriggerPath = "Triggers/DefaultSkillTriggers";

        static readonly string DefaultParticleTriggerPath = "Triggers/DefaultParticleTriggers";

        public static TriggerCollection HeroTriggers
		{
			// The ?? reloads only while the cached value is null, so a null Triggers result is
			// fetched again on the next access.
			get{ return heroTriggers ?? (heroTriggers = heroTriggerAsset.Triggers); }
		}

	    public static TriggerCollectionSO heroTriggerAsset
	    {
	        // Asks ResourceManager on every read; only the collection properties cache.
	        get { return ResourceManager.Get<TriggerCollectionSO>(DefaultHeroTriggerPath); }
	    }

	    public static TriggerCollection SkillTriggers
		{
            get { return skillTriggers ?? (skillTriggers = skillTriggerAsset.Triggers); }
        }

        public static TriggerCollectionSO skillTriggerAsset
        {
            get { return ResourceManager.Get<TriggerCollectionSO>(DefaultSkillTriggerPath); }
        }

		public static TriggerCollection ParticleTriggers
		{
			get { return particleTriggers ?? (particleTriggers = particleTriggerAsset.Triggers); }
        }

        public static TriggerCollectionSO particleTriggerAsset
        {
            get { return ResourceManager.Get<TriggerCollectionSO>(DefaultParticleTriggerPath); }
        }
	}
}
