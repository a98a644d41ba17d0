/*
 * Tab bar for the point event screen that only supplies its prefab paths to the base bar.
 */
using ElroRia.RiftWorlds.Assets.Scripts.UI.TabControl.impl;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventTabButtonBar : TabButtonBarWithSeparators
    {
        protected override string buttonPrefabPath => "Prefabs/MetaLoop/PointEvent/PointEventTabButton";

        /// <summary>
        /// The separator prefab is taken from the news screen.
        /// </summary>
        protected override string separatorPrefabPath => "Prefabs/MetaLoop/News/NewsTabSeparator";
    }
}
