/*
 * Exposes a selected element of type TDataType along with a settable callback for when an element
 * is selected.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api
{
    public interface IListSelector<TDataType>
    {
        GenericAction<TDataType> OnElementSelected { get; set; }
        TDataType SelectedElement { get; set; }
    }
}
