/*
 * Keeps several tooltip groups mutually exclusive. Each registered group gets a listener on its
 * OnTooltipShowStart event. When one group starts showing a tooltip, every other registered group
 * hides its tooltips animated, not instantly. Groups are never removed, and registering one group
 * twice adds it and its listener twice.
 */
using System.Collections.Generic;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Groups
{
    public class TooltipGroupExclusivityComposite
    {
        private readonly List<AbstractTooltipGroup> registeredGroups;

        public TooltipGroupExclusivityComposite()
        {
            registeredGroups = new List<AbstractTooltipGroup>();
        }

        public void RegisterGroups(params AbstractTooltipGroup[] groups)
        {
            for (int i = 0; i < groups.Length; i++)
            {
                RegisterGroup(groups[i]);
            }
        }

        public void RegisterGroup(AbstractTooltipGroup group)
        {
            registeredGroups.Add(group);
            group.OnTooltipShowStart.AddListener(() => OnGroupShowStart(group));
        }

        private void OnGroupShowStart(AbstractTooltipGroup group)
        {
            for (int i = 0; i < registeredGroups.Count; i++)
            {
                AbstractTooltipGroup registeredGroup = registeredGroups[i];
                if (registeredGroup != group)
                    registeredGroup.HideTooltips(false);
            }
        }
    }
}
