namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips
{
    /// <summary>
    /// A tooltip the player can use while it shows: it takes input from Register, when it starts
    /// to show, until UnRegister, when it starts to hide. Taps inside it don't close it.
    /// </summary>
    public interface IInteractableTooltip
    {
        void Register();

        void UnRegister();
    }
}
