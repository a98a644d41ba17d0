/*
 * Tag and flags that listeners check before acting on a trigger.
 */
namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data
{
	public class TriggerableData
	{
		public string TriggerTag = string.Empty;
		public bool IsEnabled = true;
		public bool WorksInMenus = true;
	}
}
