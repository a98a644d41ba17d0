/*
 * Exposes DamageOverTime.DestroyAll as a React function node with no inputs; ExecuteFunction calls
 * ReflectedObject.DestroyAll with no arguments.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Damaging/DamageOverTime/Function/DestroyAll")]
	public class Function_DamageOverTime_DestroyAll : Function<DamageOverTime>
	{
		/// <summary>
		/// Returns the same name that ExecuteFunction calls on ReflectedObject.
		/// </summary>
		public override string ReflectedMethodName
		{
			get { return "DestroyAll"; }
		}
		
		override protected void ExecuteFunction()
		{
			ReflectedObject.DestroyAll();
		}
		
		public override string ToString()
		{
			return base.ToString() 
				+ " " + string.Format("[DamageOverTime.DestroyAll]"
			);
		}
	}
}
