/*
 * A string scroll list that adds nothing of its own to its base.
 */
using ElroRia.RiftWorlds.MetaLoop.Common;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Settings
{
    public class SelectLanguageListController : ScrollListController<string>
    {
    }
}
