/*
 * A ReactEvent pairing a target with an attacker; the attack type is Melee unless the sender
 * changes it.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using React;

public class HeroGotHitEvent : ReactEvent
{
    public ITarget Target;
    public IAttacker Attacker;
    public AttackTypes AttackTypes = AttackTypes.Melee;
}
