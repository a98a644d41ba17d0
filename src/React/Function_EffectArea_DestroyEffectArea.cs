/*
 * Exposes EffectArea.DestroyEffectArea as a React function node with no inputs; each execution
 * calls ReflectedObject.DestroyEffectArea with no arguments.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Skill/EffectArea/Function/DestroyEffectArea")]
	public class Function_EffectArea_DestroyEffectArea : Function<EffectArea>
	{
		public override string ReflectedMethodName
		{
			get { return "DestroyEffectArea"; }
		}
		
		override protected void ExecuteFunction()
		{
			ReflectedObject.DestroyEffectArea();
		}
		
		public override string ToString()
		{
			// Appends a space and "[EffectArea.DestroyEffectArea]" to whatever the base class
			// reports.
			return base.ToString() 
				+ " " + string.Format("[EffectArea.DestroyEffectArea]"
			);
		}
	}
}
