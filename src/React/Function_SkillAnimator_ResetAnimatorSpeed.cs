/*
 * Parameterless React node that calls ResetAnimatorSpeed on its SkillAnimator when executed, with
 * no fields of its own.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;


	[System.Serializable]
	[ReactNode(true, null, path="Animation/SkillAnimator/Function/ResetAnimatorSpeed")]
	public class Function_SkillAnimator_ResetAnimatorSpeed : Function<SkillAnimator>
	{
		public Function_SkillAnimator_ResetAnimatorSpeed(){}

		public override string ReflectedMethodName {
			get {
				return "ResetAnimatorSpeed";
			}
		}

		protected override void ExecuteFunction()
		{
			// No multiplier is passed here, unlike the UpdateAnimatorSpeed node.
			ReflectedObject.ResetAnimatorSpeed();
		}

		public override string ToString()
		{
			// Appends " [SkillAnimator.ResetAnimatorSpeed]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "SkillAnimator", ReflectedMethodName);
		}
	}
}
