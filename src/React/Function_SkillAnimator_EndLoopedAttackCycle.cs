/*
 * Parameterless React node that calls EndLoopedAttackCycle on its SkillAnimator when executed,
 * listed under the Animation/SkillAnimator menu path.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;


	[System.Serializable]
	[ReactNode(true, null, path="Animation/SkillAnimator/Function/EndLoopedAttackCycle")]
	public class Function_SkillAnimator_EndLoopedAttackCycle : Function<SkillAnimator>
	{
		public Function_SkillAnimator_EndLoopedAttackCycle(){}

		public override string ReflectedMethodName {
			get {
				return "EndLoopedAttackCycle";
			}
		}

		protected override void ExecuteFunction()
		{
			// No arguments are passed; the node holds no per-instance data.
			ReflectedObject.EndLoopedAttackCycle();
		}

		public override string ToString()
		{
			// Appends " [SkillAnimator.EndLoopedAttackCycle]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "SkillAnimator", ReflectedMethodName);
		}
	}
}
