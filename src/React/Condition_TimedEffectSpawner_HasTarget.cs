/*
 * Wraps TimedEffectSpawner.HasTarget as a condition node; each check asks the reflected spawner
 * again and returns its boolean unchanged, with nothing cached between checks.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;



	[Serializable]
	[ReactNode(true, null, path = "Effect/TimedEffectSpawner/Condition/HasTarget")]
	public class Condition_TimedEffectSpawner_HasTarget : Condition<TimedEffectSpawner>
	{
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

		/// <summary>
		/// The bracketed label has no placeholders, so string.Format returns it exactly as written.
		/// </summary>
		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[TimedEffectSpawner.HasTarget]" );
		}
	}
}
