namespace ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup.VOs
{
    /// <summary>
    /// A message for the player: the text ids of its title and body.
    /// </summary>
    public class PopupDataVO
    {
        public string Title;
        public string Text;
    }
}
