using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup
{
    /// <summary>
    /// The player's answer to a message box, with what was typed in its input field.
    /// </summary>
    public class MessageBoxResultContext
    {
        public MessageBoxResultContext(MessageBoxResultActionTypes resultActionType, string inputText)
        {
            ResultActionType = resultActionType;
            InputText = inputText;
        }

        public MessageBoxResultActionTypes ResultActionType { get; private set; }

        public string InputText { get; private set; }
    }
}
