/*
 * Shows the time since the battle started as mm:ss, recomputed every frame from the battle time
 * service.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;

using TMPro;

using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Common
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class TimeTextController : MonoBehaviour
    {
        private TextMeshProUGUI text;

        private void Awake()
        {
            text = GetComponent<TextMeshProUGUI>();
        }

        private void Update()
        {
            float currentTime = ServiceRegistry.Get<BattleTimeService>().GetTimeSinceBattleStarted();
            FormatTimeString(currentTime);
        }

        private void FormatTimeString(float currentTime)
        {
            // The cast applies before % and /, so 125.7 seconds becomes 125, which is 2 minutes
            // and 5 seconds shown as 02:05. Minutes are not capped, so 3600 seconds shows 60:00.
            int seconds = (int) currentTime % 60;
            int minutes = (int) currentTime / 60;
            text.text = minutes.ToString("D2") + ":" + seconds.ToString("D2");
        }
    }
}
