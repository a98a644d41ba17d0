/*
 * Exposes DamageOverTime.AddToTargetOrRefresh as a React function node with no inputs;
 * ExecuteFunction passes the call straight to ReflectedObject.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Damaging/DamageOverTime/Function/AddToTargetOrRefresh")]
	public class Function_DamageOverTime_AddToTargetOrRefresh : Function<DamageOverTime>
	{
		public override string ReflectedMethodName
		{
			// Matches the method name called in ExecuteFunction, which keeps the reported name and
			// the real call the same.
			get { return "AddToTargetOrRefresh"; }
		}
		
		override protected void ExecuteFunction()
		{
			ReflectedObject.AddToTargetOrRefresh();
		}
		
		public override string ToString()
		{
			return base.ToString() 
				+ " " + string.Format("[DamageOverTime.AddToTargetOrRefresh]"
			);
		}
	}
}
