/*
 * Exposes DamageOverTime.Cancel as a React function node with no inputs, passing each execution to
 * ReflectedObject.Cancel.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Damaging/DamageOverTime/Function/Cancel")]
	public class Function_DamageOverTime_Cancel : Function<DamageOverTime>
	{
		public override string ReflectedMethodName
		{
			get { return "Cancel"; }
		}
		
		override protected void ExecuteFunction()
		{
			ReflectedObject.Cancel();
		}
		
		public override string ToString()
		{
			// The format string has no placeholders, so it yields the bracketed label unchanged.
			return base.ToString() 
				+ " " + string.Format("[DamageOverTime.Cancel]"
			);
		}
	}
}
