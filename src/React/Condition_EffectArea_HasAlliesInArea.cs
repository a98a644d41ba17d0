/*
 * Condition node that passes a serialized HeroTypes value to EffectArea.HasAlliesInArea and
 * returns the call's boolean unchanged.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;

namespace React
{
    [ReactNode(true, null, path = "Skill/EffectArea/Condition/HasAlliesInArea")]
	[Serializable()]
	public class Condition_EffectArea_HasAlliesInArea : Condition<EffectArea>
	{
		/// <summary>
		/// This is passed as the excluded types argument on every check; how it is matched against
		/// heroes is decided by HasAlliesInArea.
		/// </summary>
		[ReactVar(false)] public HeroTypes excludedHeroTypes;

		public override String ReflectedMethodName { get { return "HasAlliesInArea"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.HasAlliesInArea(excludedHeroTypes);
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[EffectArea.HasAlliesInArea]"); ;}
    }

}
