/*
 * Exposes EffectArea.Cancel as a React function node with no inputs, passing each execution to
 * ReflectedObject.Cancel.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Skill/EffectArea/Function/Cancel")]
	public class Function_EffectArea_Cancel : Function<EffectArea>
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
			// The format string has no placeholders, so the label is returned unchanged after a
			// space.
			return base.ToString() 
				+ " " + string.Format("[EffectArea.Cancel]"
			);
		}
	}
}
