/*
 * Serializable React node that calls UpdateAnimatorSpeed on its SkillAnimator with the float
 * multiplier configured on the node.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;


	[System.Serializable]
	[ReactNode(true, null, path="Animation/SkillAnimator/Function/UpdateAnimatorSpeed")]
	public class Function_SkillAnimator_UpdateAnimatorSpeed : Function<SkillAnimator>
	{
		/// <summary>
		/// Forwarded unchanged; nothing here checks its range, and an unset field is 0.
		/// </summary>
		[ReactVar(false)]
		public float multiplier;

		public Function_SkillAnimator_UpdateAnimatorSpeed(){}

		public override string ReflectedMethodName {
			get {
				return "UpdateAnimatorSpeed";
			}
		}

		protected override void ExecuteFunction()
		{
			ReflectedObject.UpdateAnimatorSpeed(multiplier);
		}

		public override string ToString()
		{
			// Appends " [SkillAnimator.UpdateAnimatorSpeed]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "SkillAnimator", ReflectedMethodName);
		}
	}
}
