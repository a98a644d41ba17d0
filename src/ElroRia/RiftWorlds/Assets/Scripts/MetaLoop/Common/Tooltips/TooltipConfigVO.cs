/*
 * Settings handed to a tooltip group: prefab path, parent transform, position rule and location.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips
{
    public class TooltipConfigVO
    {
        public string PrefabPath;
        public RectTransform TooltipParent;
        public TooltipPositionRules PositionRule;
        public TooltipLocations AnchoredLocation;
    }
}
