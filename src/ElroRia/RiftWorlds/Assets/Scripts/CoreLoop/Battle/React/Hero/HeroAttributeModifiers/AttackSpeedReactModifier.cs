/*
 * Binds the timed attribute modifier to AttackSpeedModifierBalancing, which supplies the attribute
 * type and the value applied.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
using React;


namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers {
	[ReactExpose("Hero/Attribute Modifiers/")]
	public class AttackSpeedReactModifier : BaseAttributeModifierWithDuration<AttackSpeedModifierBalancing> { }
	
}
