/*
 * Exposes Duration.StopDuration as a React function node with no inputs; ExecuteFunction passes
 * the call straight to ReflectedObject.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Skill/Duration/Function/StopDuration")]
	public class Function_Duration_StopDuration : Function<Duration>
	{
		/// <summary>
		/// Matches the method invoked in ExecuteFunction, so the reported name and the real call
		/// stay the same.
		/// </summary>
		public override string ReflectedMethodName
		{
			get { return "StopDuration"; }
		}
		
		override protected void ExecuteFunction()
		{
			ReflectedObject.StopDuration();
		}
		
		public override string ToString()
		{
			return base.ToString() 
				+ " " + string.Format("[Duration.StopDuration]"
			);
		}
	}
}
