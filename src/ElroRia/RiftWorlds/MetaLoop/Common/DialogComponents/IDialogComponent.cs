/*
 * Declares reset, register and unregister steps for one part of a dialog.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents
{
    public interface IDialogComponent
    {
        void Reset();
        void Register();
        void UnRegister();
    }
}
