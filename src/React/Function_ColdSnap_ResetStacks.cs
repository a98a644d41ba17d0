/*
 * Exposes ColdSnap.ResetStacks as a React function node with no inputs; each execution calls
 * ReflectedObject directly with no arguments.
 */
using System;
using ElroRia.RiftWorlds.CoreLoop.Battle.React.Skill.Stacks;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Skills/Stacks/ColdSnap/Function/ResetStacks")]
	public class Function_ColdSnap_ResetStacks : Function<ColdSnap>
	{
		public override string ReflectedMethodName
		{
			get { return "ResetStacks"; }
		}
		
		override protected void ExecuteFunction()
		{
			ReflectedObject.ResetStacks();
		}
		
		public override string ToString()
		{
			// Produces the base text, then a space, then "[ColdSnap.ResetStacks]".
			return base.ToString() 
				+ " " + string.Format("[ColdSnap.ResetStacks]"
			);
		}
	}
}
