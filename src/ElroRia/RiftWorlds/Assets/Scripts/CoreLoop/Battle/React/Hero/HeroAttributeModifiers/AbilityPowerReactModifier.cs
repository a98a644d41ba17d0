/*
 * Binds the timed attribute modifier to MagicAttackBalancing, which supplies both the modifiable
 * attribute type and the value applied; the class adds no members of its own.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using React;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers {
	[ReactExpose("Hero/Attribute Modifiers/")]
	public class AbilityPowerReactModifier : BaseAttributeModifierWithDuration<MagicAttackBalancing> { }
}
