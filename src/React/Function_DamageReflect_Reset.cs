/*
 * Exposes DamageReflect.Reset as a React function node with no inputs, under the
 * Damaging/DamageReflect path; each execution calls ReflectedObject.Reset.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Damaging/DamageReflect/Function/Reset")]
	public class Function_DamageReflect_Reset : Function<DamageReflect>
	{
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
			// If the base text is "N", this gives "N [DamageReflect.Reset]".
			return base.ToString() 
				+ " " + string.Format("[DamageReflect.Reset]"
			);
		}
	}
}
