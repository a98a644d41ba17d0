/*
 * A graph node with no fields whose ExecuteFunction calls MagicAttack.Reset on ReflectedObject.
 * ReflectedMethodName and the ToString tag both repeat that method name.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "Damaging/MagicAttack/Function/Reset")]
	public class Function_MagicAttack_Reset : Function<MagicAttack>
	{
		public override string ReflectedMethodName { get { return "Reset"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.Reset();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[MagicAttack.Reset]");
		}
	}
}
