/*
 * Preloads a battle scene by starting, in parallel, the hero preload and the default skill, hero
 * and particle trigger collections, completing once all four report done.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers;

namespace ElroRia.RiftWorlds.Assets.Scripts.Loading.Actions.Battle
{
	public class BattleScenePreloadAction : ScenePreloadActionComposite
	{
		public BattleScenePreloadAction()
		{
			
		}

		protected override void DoLoad()
		{
			AddAction(new BattleHeroPreloadAction());
			AddAction(new TriggerCollectionPreloadAction(DefaultTriggers.SkillTriggers));
			AddAction(new TriggerCollectionPreloadAction(DefaultTriggers.HeroTriggers));
			AddAction(new TriggerCollectionPreloadAction(DefaultTriggers.ParticleTriggers));

			base.DoLoad();
		}
	}
}
