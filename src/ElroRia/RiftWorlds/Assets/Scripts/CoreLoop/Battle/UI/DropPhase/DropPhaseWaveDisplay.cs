/*
 * Briefly shows a "wave X of Y" indicator when a wave is being prepared, but only in wave battles
 * with more than one wave. It opens through an animator trigger when PrepareForWaveSignal arrives,
 * counts down three seconds in Update, and then fires the Close trigger. The listener is added in
 * Awake and removed in OnDestroy.
 */
namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase
{
    using ElroRia.RiftWorlds.Communication.Manage;
    using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Enums;
    using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
    using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Waves;
    using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Model;
    using ElroRia.RiftWorlds.UI;
    using UnityEngine;

    /// <summary>
    /// Shows wave count
    /// </summary>
    public class DropPhaseWaveDisplay : BaseUI
    {
        private Animator wavePanelAnimator;
        private BaseLabel WaveText;
        /// <summary>
        /// Seconds left before the Close trigger; zero or less means no countdown is running.
        /// </summary>
        private float remainingWaveAnimationCloseTime;

        public DropPhaseWaveDisplay()
            : base()
        {
        }

        public void DisplayWaveCount()
        {
            // The panel opens only in a wave battle whose WaveCount is above 1.
            if (ModelRegistry.Get<BattleModel>().BattleNature == BattleNatures.WAVE_BATTLE && ModelRegistry.Get<WaveModel>().WaveCount > 1)
            {
                var model = ModelRegistry.Get<WaveModel>();

                this.wavePanelAnimator.gameObject.SetActive(true);
                // Fills the text key with the current wave number and the wave total, for example
                // 2 and 5.
                this.WaveText.SetLabel(
                    "battle_wave_indicator",
                    model.CurrentWaveNumber,
                    model.Waves.Count);
                this.wavePanelAnimator.SetTrigger("Open");
                // Each new wave starts the countdown again at 3 seconds, even if the panel is
                // still open from the last one.
                this.remainingWaveAnimationCloseTime = 3.0f;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            // The animator is looked up with no child name, while the text is found under
            // "WaveText".
            this.wavePanelAnimator = this.GetUIComponent<Animator>();
            this.WaveText = this.GetUIComponent<BaseLabel>("WaveText");
            this.wavePanelAnimator.gameObject.SetActive(false);

            SignalRegistry.Get<PrepareForWaveSignal>().AddListener(this.DisplayWaveCount);
        }

        private void OnDestroy()
        {
            SignalRegistry.Get<PrepareForWaveSignal>().RemoveListener(this.DisplayWaveCount);
        }

        private void Update()
        {
            // The countdown only moves forward in wave battles.
            if (ModelRegistry.Get<BattleModel>().BattleNature == BattleNatures.WAVE_BATTLE)
            {
                if (this.remainingWaveAnimationCloseTime > 0.0f)
                {
                    this.remainingWaveAnimationCloseTime -= Time.deltaTime;
                    // Close fires only once, because the timer stays at zero or below until
                    // DisplayWaveCount sets it again.
                    if (this.remainingWaveAnimationCloseTime <= 0.0f)
                    {
                        this.wavePanelAnimator.SetTrigger("Close");
                    }
                }
            }
        }
    }
}
