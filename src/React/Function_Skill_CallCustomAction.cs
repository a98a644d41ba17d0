/*
 * Parameterless React node that calls CallCustomAction on its Skill, with the Skill type written
 * out in full.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;


	[System.Serializable]
	[ReactNode(true, null, path="Skill/Skill/Function/CallCustomAction")]
	public class Function_Skill_CallCustomAction : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Skill>
	{
		public Function_Skill_CallCustomAction(){}

		public override string ReflectedMethodName {
			get {
				return "CallCustomAction";
			}
		}

		protected override void ExecuteFunction()
		{
			// Takes no arguments; whatever action runs is decided inside Skill.
			ReflectedObject.CallCustomAction();
		}

		public override string ToString()
		{
			// Appends " [Skill.CallCustomAction]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "Skill", ReflectedMethodName);
		}
	}
}
