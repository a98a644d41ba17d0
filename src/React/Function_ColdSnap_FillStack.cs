/*
 * Exposes ColdSnap.FillStack as a React function node with no inputs; its ExecuteFunction passes
 * the call straight to ReflectedObject.
 */
using System;
using ElroRia.RiftWorlds.CoreLoop.Battle.React.Skill.Stacks;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Skills/Stacks/ColdSnap/Function/FillStack")]
	public class Function_ColdSnap_FillStack : Function<ColdSnap>
	{
		public override string ReflectedMethodName
		{
			get { return "FillStack"; }
		}
		
		override protected void ExecuteFunction()
		{
			ReflectedObject.FillStack();
		}
		
		public override string ToString()
		{
			// Appends a fixed label, so a base text of "N" gives "N [ColdSnap.FillStack]".
			return base.ToString() 
				+ " " + string.Format("[ColdSnap.FillStack]"
			);
		}
	}
}
