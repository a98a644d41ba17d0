/*
 * Names the kinds of dialog parts: the title bar, the currency bar and the navigation buttons.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents
{
    public enum DialogComponentTypes
    {
        TitleBar,
        CurrencyBar,
        BackButton,
        CloseButton,
        HomeButton
    }
}
