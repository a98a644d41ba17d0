/*
 * Parameterless React node that calls AddTargetIsEnemyRule on its Skill, using the fully qualified
 * Skill class from the Battle.React.Skill namespace.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;


	[System.Serializable]
	[ReactNode(true, null, path="Skill/Skill/Function/AddTargetIsEnemyRule")]
	public class Function_Skill_AddTargetIsEnemyRule : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Skill>
	{
		public Function_Skill_AddTargetIsEnemyRule(){}

		public override string ReflectedMethodName {
			get {
				return "AddTargetIsEnemyRule";
			}
		}

		protected override void ExecuteFunction()
		{
			// No arguments are passed, so repeated runs make identical calls.
			ReflectedObject.AddTargetIsEnemyRule();
		}

		public override string ToString()
		{
			// Appends " [Skill.AddTargetIsEnemyRule]" to the base text.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "Skill", ReflectedMethodName);
		}
	}
}
