using System;
using React;

namespace React
{
    /// <summary>
    /// Lists this node under Target.
    /// </summary>
    [ReactNode(true, null, path = "Target/Condition/ChooseClosestTarget")]
	[Serializable()]
	public class Condition_Target_ChooseClosestTarget : Condition<Target>
	{
		public override String ReflectedMethodName { get { return "ChooseClosestTarget"; } }
		protected override bool ConditionCheck()
		{
			// Aims at the closest enemy and passes when there is one.
			return ReflectedObject.ChooseClosestTarget();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[Target.ChooseClosestTarget]"); ;}
    }

}
