/*
 * Countdown area for a point event. It swaps between a clock with a time-left label while running
 * and an event-ended label once finished.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Services;
using ElroRia.RiftWorlds.UI;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventRemainingTimeArea : BaseUI
    {
        private BaseLabel timeLabel;
        private BaseLabel eventEndedLabel;
        private UnityEngine.UI.Image clockImage;
        
        protected override void Awake()
        {
            base.Awake();
            timeLabel = GetUIComponent<BaseLabel>("TimeLabel");
            eventEndedLabel = GetUIComponent<BaseLabel>("EventEndedLabel");
            clockImage = GetUIComponent<Image>("Clock");
        }

        public void UpdateView(float remainingSeconds, bool eventFinished)
        {
            clockImage.gameObject.SetActive(!eventFinished);
            timeLabel.SetVisible(!eventFinished);
            eventEndedLabel.SetVisible(eventFinished);
            // The duration text is written even when the event is finished and the label is
            // hidden. Showing the label again later displays whatever value was set last.
            timeLabel.SetLabel("pointevent_time_left",
                ServiceRegistry.Get<TimeService>().FormatDuration(remainingSeconds));
        }
    }
}
