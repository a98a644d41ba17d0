/*
 * Wraps TrueDamage.HasTarget as a condition node; every check calls the reflected damage object
 * afresh and passes its answer straight through.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;



	[Serializable]
	[ReactNode(true, null, path = "Damaging/TrueDamage/Condition/HasTarget")]
	public class Condition_TrueDamage_HasTarget : Condition<TrueDamage>
	{
		/// <summary>
		/// Must match the method ConditionCheck actually calls and the last segment of the node
		/// path.
		/// </summary>
		public override string ReflectedMethodName
		{
			get
			{
				return "HasTarget";
			}
		}

		protected override bool ConditionCheck()
		{
			return ReflectedObject.HasTarget();
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[TrueDamage.HasTarget]" );
		}
	}
}
