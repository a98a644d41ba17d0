/*
 * Serializable React node that calls PerformLoopAttack on its SkillAnimator, forwarding the
 * withoutTransition flag stored on the node.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;


	[System.Serializable]
	[ReactNode(true, null, path="Animation/SkillAnimator/Function/PerformLoopAttack")]
	public class Function_SkillAnimator_PerformLoopAttack : Function<SkillAnimator>
	{
		/// <summary>
		/// Per-node flag that defaults to false when not set, forwarded as the only argument.
		/// </summary>
		[ReactVar(false)]
		public bool withoutTransition;

		public Function_SkillAnimator_PerformLoopAttack(){}

		public override string ReflectedMethodName {
			get {
				return "PerformLoopAttack";
			}
		}

		protected override void ExecuteFunction()
		{
			ReflectedObject.PerformLoopAttack(withoutTransition);
		}

		public override string ToString()
		{
			// Appends " [SkillAnimator.PerformLoopAttack]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "SkillAnimator", ReflectedMethodName);
		}
	}
}
