/*
 * Exposes DamageOverTime.AddToTarget as a React function node with no inputs, under the
 * Damaging/DamageOverTime path; each execution calls ReflectedObject.AddToTarget.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Damaging/DamageOverTime/Function/AddToTarget")]
	public class Function_DamageOverTime_AddToTarget : Function<DamageOverTime>
	{
		public override string ReflectedMethodName
		{
			get { return "AddToTarget"; }
		}
		
		override protected void ExecuteFunction()
		{
			ReflectedObject.AddToTarget();
		}
		
		public override string ToString()
		{
			// If the base text is "N", this returns "N [DamageOverTime.AddToTarget]".
			return base.ToString() 
				+ " " + string.Format("[DamageOverTime.AddToTarget]"
			);
		}
	}
}
