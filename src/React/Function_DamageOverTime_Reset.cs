/*
 * Exposes DamageOverTime.Reset as a React function node with no inputs, passing each execution to
 * ReflectedObject.Reset.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Damaging/DamageOverTime/Function/Reset")]
	public class Function_DamageOverTime_Reset : Function<DamageOverTime>
	{
		public override string ReflectedMethodName
		{
			// Matches the method that ExecuteFunction invokes on ReflectedObject.
			get { return "Reset"; }
		}
		
		override protected void ExecuteFunction()
		{
			ReflectedObject.Reset();
		}
		
		public override string ToString()
		{
			return base.ToString() 
				+ " " + string.Format("[DamageOverTime.Reset]"
			);
		}
	}
}
