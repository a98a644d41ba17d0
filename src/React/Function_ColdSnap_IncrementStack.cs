/*
 * Exposes ColdSnap.IncrementStack as a React function node with no inputs; ExecuteFunction calls
 * ReflectedObject, and ReflectedMethodName returns the matching name.
 */
using System;
using ElroRia.RiftWorlds.CoreLoop.Battle.React.Skill.Stacks;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Skills/Stacks/ColdSnap/Function/IncrementStack")]
	public class Function_ColdSnap_IncrementStack : Function<ColdSnap>
	{
		public override string ReflectedMethodName
		{
			get { return "IncrementStack"; }
		}
		
		override protected void ExecuteFunction()
		{
			ReflectedObject.IncrementStack();
		}
		
		public override string ToString()
		{
			// The format string has no placeholders, so the label passes through unchanged.
			return base.ToString() 
				+ " " + string.Format("[ColdSnap.IncrementStack]"
			);
		}
	}
}
