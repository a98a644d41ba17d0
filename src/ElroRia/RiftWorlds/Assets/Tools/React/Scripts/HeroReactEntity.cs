using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Tools.React.Scripts
{
    /// <summary>
    /// Gives the behaviour trees on a hero's object the hero they drive. The hero's target is the one
    /// the hero aims at in the battle.
    /// </summary>
    public class HeroReactEntity : MonoBehaviour, IReactDataProvider
    {
        public int Level { get; private set; }

        public HeroAdapter Hero { get; private set; }

        public ITarget Target
        {
            get { return Hero.CurrentTarget; }
            set { Hero.UpdateTarget(value); }
        }

        public GameObject ModelGameObject
        {
            get { return gameObject; }
        }

        public void Init(HeroAdapter hero)
        {
            Hero = hero;
            Level = hero.Stats.Level;
        }
    }
}
