/*
 * Serializable React node that calls RequiresLivingHero on its Skill, forwarding the isRequired
 * flag set on the node.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;


	[System.Serializable]
	[ReactNode(true, null, path="Skill/Skill/Function/RequiresLivingHero")]
	public class Function_Skill_RequiresLivingHero : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Skill>
	{
		/// <summary>
		/// Per-node flag that defaults to false when unset; passed unchanged as the only argument.
		/// </summary>
		[ReactVar(false)]
		public bool isRequired;

		public Function_Skill_RequiresLivingHero(){}

		public override string ReflectedMethodName {
			get {
				return "RequiresLivingHero";
			}
		}

		protected override void ExecuteFunction()
		{
			ReflectedObject.RequiresLivingHero(isRequired);
		}

		public override string ToString()
		{
			// Appends " [Skill.RequiresLivingHero]" to the base description.
			return base.ToString()+" "+string.Format("[{0}.{1}]", "Skill", ReflectedMethodName);
		}
	}
}
