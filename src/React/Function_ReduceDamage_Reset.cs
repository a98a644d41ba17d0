/*
 * Parameterless React node that calls Reset on its ReduceDamage object when executed, listed under
 * the Passive/ReduceDamage menu path.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;


	[System.Serializable]
	[ReactNode(true, null, path="Passive/ReduceDamage/Function/Reset")]
	public class Function_ReduceDamage_Reset : Function<ReduceDamage>
	{
		public Function_ReduceDamage_Reset(){}

		public override string ReflectedMethodName {
			get {
				return "Reset";
			}
		}

		protected override void ExecuteFunction()
		{
			// No arguments are passed, so the node carries no per-instance settings.
			ReflectedObject.Reset();
		}

		public override string ToString()
		{
			// Appends " [ReduceDamage.Reset]" to the base description.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "ReduceDamage", ReflectedMethodName);
		}
	}
}
