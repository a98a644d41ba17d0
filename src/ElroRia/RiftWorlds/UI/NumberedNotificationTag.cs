/*
 * Shows a count on the tag and hides the tag for zero or below.
 */
namespace ElroRia.RiftWorlds.UI
{
	public class NumberedNotificationTag : BaseNotificationTag
	{
		public override void SetTagNumber(int number)
		{
			this.SetTagLabel(number.ToString());
			this.SetVisible(number > 0);
		}
	}
}
