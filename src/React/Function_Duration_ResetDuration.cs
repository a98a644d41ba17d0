/*
 * Exposes Duration.ResetDuration as a React function node with no inputs, under the Skill/Duration
 * path; each execution calls ReflectedObject.ResetDuration.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Skill/Duration/Function/ResetDuration")]
	public class Function_Duration_ResetDuration : Function<Duration>
	{
		public override string ReflectedMethodName
		{
			get { return "ResetDuration"; }
		}
		
		override protected void ExecuteFunction()
		{
			ReflectedObject.ResetDuration();
		}
		
		public override string ToString()
		{
			// If the base text is "N", this returns "N [Duration.ResetDuration]".
			return base.ToString() 
				+ " " + string.Format("[Duration.ResetDuration]"
			);
		}
	}
}
