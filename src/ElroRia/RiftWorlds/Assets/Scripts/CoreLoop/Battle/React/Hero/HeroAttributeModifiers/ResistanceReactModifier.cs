/*
 * Binds the timed attribute modifier to ResistanceBalancing, which supplies the attribute type and
 * the value applied; the class adds no members of its own.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
using React;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers {
	[ReactExpose("Hero/Attribute Modifiers/")]
	public class ResistanceReactModifier : BaseAttributeModifierWithDuration<ResistanceBalancing> { }
}
