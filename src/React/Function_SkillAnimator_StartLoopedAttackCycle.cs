/*
 * Serializable React node that calls StartLoopedAttackCycle on its SkillAnimator, forwarding the
 * withoutTransition flag stored on the node.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;


	[System.Serializable]
	[ReactNode(true, null, path="Animation/SkillAnimator/Function/StartLoopedAttackCycle")]
	public class Function_SkillAnimator_StartLoopedAttackCycle : Function<SkillAnimator>
	{
		/// <summary>
		/// Per-node flag that defaults to false when unset; passed unchanged as the only argument.
		/// </summary>
		[ReactVar(false)]
		public bool withoutTransition;

		public Function_SkillAnimator_StartLoopedAttackCycle(){}

		public override string ReflectedMethodName {
			get {
				return "StartLoopedAttackCycle";
			}
		}

		protected override void ExecuteFunction()
		{
			ReflectedObject.StartLoopedAttackCycle(withoutTransition);
		}

		public override string ToString()
		{
			// Appends " [SkillAnimator.StartLoopedAttackCycle]" to the base text so the node is
			// identifiable.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "SkillAnimator", ReflectedMethodName);
		}
	}
}
