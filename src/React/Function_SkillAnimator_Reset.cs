/*
 * Parameterless React node that calls Reset on its SkillAnimator when executed, listed under the
 * Animation menu path.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;


	[System.Serializable]
	[ReactNode(true, null, path="Animation/SkillAnimator/Function/Reset")]
	public class Function_SkillAnimator_Reset : Function<SkillAnimator>
	{
		public Function_SkillAnimator_Reset(){}

		public override string ReflectedMethodName {
			get {
				return "Reset";
			}
		}

		protected override void ExecuteFunction()
		{
			// Takes no arguments; the node carries no settings.
			ReflectedObject.Reset();
		}

		public override string ToString()
		{
			// Appends " [SkillAnimator.Reset]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "SkillAnimator", ReflectedMethodName);
		}
	}
}
