/*
 * Carries one read-only flag, set once in the constructor, that states whether an action is
 * enabled.
 */
namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards
{
	public class BaseRewardListItemContext
	{
		private bool   actionEnabled;

		public BaseRewardListItemContext(bool actionEnabled)
		{
			this.actionEnabled = actionEnabled;
		}

		public bool ActionEnabled
		{
			get { return actionEnabled; }
		}
	}
}
