using System;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup
{
    /// <summary>
    /// A message box: its buttons, how it appears, the text ids of its title and message, and what runs with
    /// the player's answer.
    /// </summary>
    public class MessageBoxContext : TransitionContext
    {
        public MessageBoxContext(MessageBoxTypes messageBoxType, MessageBoxAppearances messageBoxAppearance, string titleLoca, string messageLoca, Action<MessageBoxResultContext> onResultAction = null)
        {
            MessageBoxType = messageBoxType;
            MessageBoxAppearance = messageBoxAppearance;
            TitleLoca = titleLoca;
            MessageLoca = messageLoca;
            OnResultAction = onResultAction;
        }

        public MessageBoxTypes MessageBoxType { get; private set; }

        public MessageBoxAppearances MessageBoxAppearance { get; private set; }

        public string TitleLoca { get; private set; }

        public string MessageLoca { get; private set; }

        public Action<MessageBoxResultContext> OnResultAction { get; private set; }
    }
}
