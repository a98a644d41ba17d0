/*
 * Tooltip prefab script that shows a RuneVO through the RuneInfoPanel child at
 * Background/RuneInfoPanel. The panel is found and initialised once in Awake, then refilled with
 * each new context.
 */
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips
{
    public class RuneTooltip : AnimatedTooltip<RuneVO>
    {
        private RuneInfoPanel runeInfo;

        protected override void Awake()
        {
            base.Awake();

            runeInfo = GetUIComponent<RuneInfoPanel>("Background/RuneInfoPanel");

            runeInfo.Init();
        }

        protected override void UpdateViewWithContext(RuneVO context)
        {
            runeInfo.InitializeViewData(context);
        }
    }
}
