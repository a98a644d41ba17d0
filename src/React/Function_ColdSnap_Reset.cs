/*
 * Exposes ColdSnap.Reset as a React function node with no inputs, passing each execution to
 * ReflectedObject.Reset.
 */
using System;
using ElroRia.RiftWorlds.CoreLoop.Battle.React.Skill.Stacks;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Skills/Stacks/ColdSnap/Function/Reset")]
	public class Function_ColdSnap_Reset : Function<ColdSnap>
	{
		/// <summary>
		/// Matches the method that ExecuteFunction invokes.
		/// </summary>
		public override string ReflectedMethodName
		{
			get { return "Reset"; }
		}
		
		override protected void ExecuteFunction()
		{
			ReflectedObject.Reset();
		}
		
		public override string ToString()
		{
			return base.ToString() 
				+ " " + string.Format("[ColdSnap.Reset]"
			);
		}
	}
}
