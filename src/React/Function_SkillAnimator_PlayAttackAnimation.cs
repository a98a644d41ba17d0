/*
 * Serializable React node that calls PlayAttackAnimation on its SkillAnimator, forwarding the
 * node's withoutTransition flag as the single argument.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;


	[System.Serializable]
	[ReactNode(true, null, path="Animation/SkillAnimator/Function/PlayAttackAnimation")]
	public class Function_SkillAnimator_PlayAttackAnimation : Function<SkillAnimator>
	{
		/// <summary>
		/// Per-node flag that defaults to false unless set on the node.
		/// </summary>
		[ReactVar(false)]
		public bool withoutTransition;

		public Function_SkillAnimator_PlayAttackAnimation(){}

		public override string ReflectedMethodName {
			get {
				return "PlayAttackAnimation";
			}
		}

		protected override void ExecuteFunction()
		{
			ReflectedObject.PlayAttackAnimation(withoutTransition);
		}

		public override string ToString()
		{
			// Appends " [SkillAnimator.PlayAttackAnimation]" to the base description for this
			// node.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "SkillAnimator", ReflectedMethodName);
		}
	}
}
