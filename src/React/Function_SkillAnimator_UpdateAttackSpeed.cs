/*
 * Serializable React node that calls UpdateAttackSpeed on its SkillAnimator, passing the float
 * speedModifier set on the node.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;


	[System.Serializable]
	[ReactNode(true, null, path="Animation/SkillAnimator/Function/UpdateAttackSpeed")]
	public class Function_SkillAnimator_UpdateAttackSpeed : Function<SkillAnimator>
	{
		/// <summary>
		/// Forwarded unchanged with no range check here; an unset field is 0.
		/// </summary>
		[ReactVar(false)]
		public float speedModifier;

		public Function_SkillAnimator_UpdateAttackSpeed(){}

		public override string ReflectedMethodName {
			get {
				return "UpdateAttackSpeed";
			}
		}

		protected override void ExecuteFunction()
		{
			ReflectedObject.UpdateAttackSpeed(speedModifier);
		}

		public override string ToString()
		{
			// Appends " [SkillAnimator.UpdateAttackSpeed]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "SkillAnimator", ReflectedMethodName);
		}
	}
}
