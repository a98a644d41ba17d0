namespace ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.Dragging.api
{
	/// <summary>
	/// Creates the event data a drag carries; called once at the start of every drag.
	/// </summary>
	public interface IEventBuilder<TEventDataType>
	{
		TEventDataType CreateEventData();
	}
}
