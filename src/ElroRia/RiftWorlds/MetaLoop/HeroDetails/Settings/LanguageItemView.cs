/*
 * A list cell that shows one language name by passing the string to its label.
 */
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Settings
{
    public class LanguageItemView : ScrollListCellView<string>
    {
        public BaseLabel Label;

        public override void UpdateView(string label)
        {
            Label.SetLabel(label);
        }
    }
}
