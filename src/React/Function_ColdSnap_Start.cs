/*
 * Exposes ColdSnap.Start as a React function node with no inputs, passing each execution to
 * ReflectedObject.Start.
 */
using System;
using ElroRia.RiftWorlds.CoreLoop.Battle.React.Skill.Stacks;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Skills/Stacks/ColdSnap/Function/Start")]
	public class Function_ColdSnap_Start : Function<ColdSnap>
	{
		/// <summary>
		/// Matches the method that ExecuteFunction calls.
		/// </summary>
		public override string ReflectedMethodName
		{
			get { return "Start"; }
		}
		
		override protected void ExecuteFunction()
		{
			ReflectedObject.Start();
		}
		
		public override string ToString()
		{
			return base.ToString() 
				+ " " + string.Format("[ColdSnap.Start]"
			);
		}
	}
}
