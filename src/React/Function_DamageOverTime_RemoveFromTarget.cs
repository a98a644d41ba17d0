/*
 * Exposes DamageOverTime.RemoveFromTarget as a React function node with no inputs; each execution
 * calls ReflectedObject.RemoveFromTarget directly.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Damaging/DamageOverTime/Function/RemoveFromTarget")]
	public class Function_DamageOverTime_RemoveFromTarget : Function<DamageOverTime>
	{
		public override string ReflectedMethodName
		{
			get { return "RemoveFromTarget"; }
		}
		
		override protected void ExecuteFunction()
		{
			ReflectedObject.RemoveFromTarget();
		}
		
		public override string ToString()
		{
			// Appends a space and "[DamageOverTime.RemoveFromTarget]" to whatever the base class
			// reports.
			return base.ToString() 
				+ " " + string.Format("[DamageOverTime.RemoveFromTarget]"
			);
		}
	}
}
