namespace ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.Dragging.api
{
	/// <summary>
	/// UI that a drag carrying TEventDataType can be dropped on. Enter, Exit and Drop are only sent
	/// for data the target accepts.
	/// </summary>
	public interface IDropTarget<TEventDataType>
	{
		bool Accepts(TEventDataType eventData);
		void Enter(TEventDataType eventData);
		void Exit(TEventDataType eventData);
		void Drop(TEventDataType eventData);
	}
}
