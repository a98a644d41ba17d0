/*
 * Parameterless React node that calls AddTargetIsAllyRule on its Skill; the generic argument is
 * fully qualified to name the Skill class in the Battle.React.Skill namespace.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;


	[System.Serializable]
	[ReactNode(true, null, path="Skill/Skill/Function/AddTargetIsAllyRule")]
	public class Function_Skill_AddTargetIsAllyRule : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Skill>
	{
		public Function_Skill_AddTargetIsAllyRule(){}

		public override string ReflectedMethodName {
			get {
				return "AddTargetIsAllyRule";
			}
		}

		protected override void ExecuteFunction()
		{
			// No arguments are passed; the node has no settings.
			ReflectedObject.AddTargetIsAllyRule();
		}

		public override string ToString()
		{
			// Appends " [Skill.AddTargetIsAllyRule]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "Skill", ReflectedMethodName);
		}
	}
}
