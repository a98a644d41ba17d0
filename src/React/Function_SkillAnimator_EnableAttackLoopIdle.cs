/*
 * Serializable React node that calls EnableAttackLoopIdle on its SkillAnimator, passing the
 * isEnabled flag set on the node.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;


	[System.Serializable]
	[ReactNode(true, null, path="Animation/SkillAnimator/Function/EnableAttackLoopIdle")]
	public class Function_SkillAnimator_EnableAttackLoopIdle : Function<SkillAnimator>
	{
		/// <summary>
		/// Per-node flag; a bool field defaults to false unless set.
		/// </summary>
		[ReactVar(false)]
		public bool isEnabled;

		public Function_SkillAnimator_EnableAttackLoopIdle(){}

		public override string ReflectedMethodName {
			get {
				return "EnableAttackLoopIdle";
			}
		}

		protected override void ExecuteFunction()
		{
			ReflectedObject.EnableAttackLoopIdle(isEnabled);
		}

		public override string ToString()
		{
			// Appends " [SkillAnimator.EnableAttackLoopIdle]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "SkillAnimator", ReflectedMethodName);
		}
	}
}
