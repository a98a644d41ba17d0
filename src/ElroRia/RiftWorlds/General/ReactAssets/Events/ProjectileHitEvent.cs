/*
 * A ReactEvent bundling a spawner, an attacker and a target; each public field stays null unless
 * the sender assigns it.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using React;

namespace ElroRia.RiftWorlds.General.ReactAssets.Events
{
    public class ProjectileHitEvent : ReactEvent
    {
        public IBattleComponentSpawner Spawner;
        public IAttacker Attacker;
        public ITarget Target;
    }
}
