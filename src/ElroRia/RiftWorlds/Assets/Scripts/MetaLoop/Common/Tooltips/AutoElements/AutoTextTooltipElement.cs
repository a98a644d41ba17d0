/*
 * Gives the text elements under this object tap-and-hold LocalizableText tooltips, built from the
 * configured prefab and placed above the element. Awake builds the group and picks the delayed
 * variant when useDelayedTooltip is set. OnEnable registers the group unless autoRegister is off,
 * in which case ManualRegister has to be called instead. OnDisable always unregisters the group
 * and clears its elements.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Groups;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;

using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.AutoElements
{
    public class AutoTextTooltipElement : MonoBehaviour
    {
        [SerializeField, AssetPath(RiftWorldsClient.Helpers.AssetTypes.UI_PREFAB, true)]
        private string prefabPath;

        [SerializeField]
        private bool useDelayedTooltip=false;

        [SerializeField]
        private bool autoRegister = true;

        private BaseTooltipGroup<LocalizableText> tooltipGroup;

        protected virtual void Awake()
        {
            var tooltipConfig =
                new TooltipConfigVO()
                    { 
                        PrefabPath = prefabPath,
                        PositionRule = TooltipPositionRules.RelativeToElement,
                        AnchoredLocation = TooltipLocations.Above
                    };
            
            // Unity runs Awake before OnEnable, so the group exists before the first Register.
            tooltipGroup = useDelayedTooltip
                ? new TapAndHoldTooltipGroupWithDelay<LocalizableText>(tooltipConfig, false)
                : new TapAndHoldTooltipGroup<LocalizableText>(tooltipConfig, false);
        }

        public void ManualRegister()
        {
            Register();
        }

        protected virtual void OnEnable()
        {
            if (autoRegister)
                Register();
        }

        private void Register()
        {
            tooltipGroup.Register();
            // Hides the group's tooltips instantly before collecting this object's elements, so
            // registration starts with no tooltip showing.
            tooltipGroup.HideTooltips(true);
            tooltipGroup.AddElementsInParent(transform);
        }

        protected virtual void OnDisable()
        {
            UnRegister();
        }

        private void UnRegister()
        {
            tooltipGroup.UnRegister();
            tooltipGroup.ClearElements();
        }
    }
}
