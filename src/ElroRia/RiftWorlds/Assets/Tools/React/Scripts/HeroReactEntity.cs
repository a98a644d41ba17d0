using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Tools.React.Scripts
{
    /// <summary>
    /// Gives the behaviour trees on a hero's object the hero they drive. The hero's target is the one
    /// the hero aims at in the battle. Triggers start from it and aim at it.
    /// </summary>
    public class HeroReactEntity : MonoBehaviour, IReactDataProvider, ITriggerTarget
    {
        public int Level { get; private set; }

        public HeroAdapter Hero { get; private set; }

        public ITarget Target
        {
            get { return Hero.CurrentTarget; }
            set { Hero.UpdateTarget(value); }
        }

        public int IngameId
        {
            get { return Hero.InGameId; }
        }

        public bool IsAlive
        {
            get { return Hero.IsAlive; }
        }

        public float TimeScale
        {
            get { return ServiceRegistry.Get<BattleTimeService>().GetTimeScaleForHero(Hero.InGameId); }
        }

        public GameObject ModelGameObject
        {
            get { return gameObject; }
        }

        /// <summary>
        /// Takes the hero, and the triggers of its configuration and every hero's, which its animations and
        /// the battle fire.
        /// </summary>
        public void Init(HeroAdapter hero)
        {
            Hero = hero;
            Level = hero.Stats.Level;
            TriggerHelper.AddTriggerComponents(gameObject, TriggerCollectionDataStore.GetHeroTriggers(hero.ConfigurationId));
            TriggerHelper.AddDefaultHeroTriggers(gameObject);
        }
    }
}
