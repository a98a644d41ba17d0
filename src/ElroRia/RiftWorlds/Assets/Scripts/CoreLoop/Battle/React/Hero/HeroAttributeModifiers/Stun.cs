/*
 * Exposes an over-time spawner of StunComponent to React graphs under "Hero/Attribute Modifiers/".
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components;
using React;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers { 
	[ReactExpose("Hero/Attribute Modifiers/")]
	public class Stun : BattleComponentOverTimeSpawner<StunComponent> { }
}
