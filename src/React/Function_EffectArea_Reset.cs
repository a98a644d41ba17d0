/*
 * Exposes EffectArea.Reset as a React function node with no inputs, passing each execution to
 * ReflectedObject.Reset.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Skill/EffectArea/Function/Reset")]
	public class Function_EffectArea_Reset : Function<EffectArea>
	{
		/// <summary>
		/// Matches the method that ExecuteFunction invokes on ReflectedObject.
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
				+ " " + string.Format("[EffectArea.Reset]"
			);
		}
	}
}
