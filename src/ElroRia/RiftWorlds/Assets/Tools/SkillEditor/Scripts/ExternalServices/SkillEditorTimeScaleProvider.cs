/*
 * Drives Unity's global Time.timeScale for the skill editor as the product of a battle time scale,
 * a multiplier and an editor time scale. Each setter stores its factor and applies the product
 * only when not paused. Pausing forces the scale to 0 and dispatches pause and unpause signals.
 * Frame-step mode lets one frame run at the product and then holds time at 0 again, through
 * Update.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Tools.SkillEditor.Scripts.ExternalServices
{
    public class SkillEditorTimeScaleProvider : ExternalService, ITimeScaleProvider
    {
        private const float DefaultTimeScale = 1f;
        private const float DefaultTimeScaleMultiplier = 1f;
        public float EditorTimeScale { get; private set; }
        public bool PerFrameMode { get; private set; }

        bool skipFrame;
        private bool isPaused;

        private float currentTimeScale;
        private float currentTimeScaleMultiplier;

        /// <summary>
        /// isPaused is cleared first so the setters write Time.timeScale. The editor scale is set
        /// while currentTimeScale is still 0, so the product stays 0 until ResetTimeScale and
        /// ResetTimeScaleMultiplier set both factors to 1.
        /// </summary>
        public SkillEditorTimeScaleProvider()
        {
            isPaused = false;
            SetEditorTimescale(DefaultTimeScale);
            ResetTimeScale();
            ResetTimeScaleMultiplier();
        }

        public void SetEditorTimescale(float timeScale)
        {
            this.EditorTimeScale = timeScale;
            if (!isPaused)
                Time.timeScale = GetTimeScale();
        }

        /// <summary>
        /// For example, a time scale of 2, a multiplier of 1 and an editor scale of 0.5 give 2 * 1
        /// * 0.5 = 1.
        /// </summary>
        public float GetTimeScale()
        {
            return currentTimeScale * currentTimeScaleMultiplier * EditorTimeScale;
        }

        public float GetTimeScaleMultiplier()
        {
            return currentTimeScaleMultiplier;
        }

        /// <summary>
        /// Returns 0 while paused unless ignorePause is set, or when currentTimeScale is 0.
        /// Otherwise it returns the reciprocal of the full product, so a product of 0.5 gives 2.
        /// </summary>
        public float GetInversedTimeScale(bool ignorePause = false)
        {
            if ((isPaused && !ignorePause) || currentTimeScale == 0)
                return 0f;

            return 1.0f / GetTimeScale();
        }

        /// <summary>
        /// Divides by currentTimeScale alone, leaving out the multiplier and the editor scale.
        /// </summary>
        public float GetInversedTimeScaleWithMultiplier(bool ignorePause = false)
        {
            if ((isPaused && !ignorePause) || currentTimeScale == 0)
                return 0f;

            return 1.0f / currentTimeScale;
        }
        
        public void SetTimeScale(float timeScale)
        {
            currentTimeScale = timeScale;
            if (!isPaused)
                Time.timeScale = GetTimeScale();
        }
        
        public void ResetTimeScale()
        {
            SetTimeScale(DefaultTimeScale);
        }

        public void SetTimeScaleMultiplier(float timeScaleMultiplier)
        {
            currentTimeScaleMultiplier = timeScaleMultiplier;
            if (!isPaused)
                Time.timeScale = GetTimeScale();
        }
        
        public void ResetTimeScaleMultiplier()
        {
            SetTimeScaleMultiplier(DefaultTimeScaleMultiplier);
        }

        /// <summary>
        /// Acts only on a change, so repeated calls send no duplicate signals. Unpausing also
        /// leaves frame-step mode and restores the stored product.
        /// </summary>
        public void SetPaused(bool isPaused)
        {
            if (this.isPaused != isPaused)
            {
                this.isPaused = isPaused;
                
                if (isPaused)
                {
                    Time.timeScale = 0f;
                    SignalRegistry.Get<BattlePausedSignal>().Dispatch();
                }
                else
                {
                    PerFrameMode = false;
                    Time.timeScale = GetTimeScale();
                    SignalRegistry.Get<BattleUnpausedSignal>().Dispatch();
                }
            }
        }

        public void TogglePause()
        {
            SetPaused(!isPaused);
        }

        public bool IsPaused()
        {
            return isPaused;
        }

        /// <summary>
        /// skipFrame is cleared so the next Update lets exactly one frame run before Time.timeScale
        /// goes back to 0.
        /// </summary>
        public void JumpToNextFrame()
        {
            SetPaused(true);
            this.PerFrameMode = true;
            Time.timeScale = EditorTimeScale;
            this.skipFrame = false;
        }

        public void Update()
        {
            if (PerFrameMode)
            {
                if (skipFrame)
                {
                    Time.timeScale = 0f;
                }
                else
                {
                    skipFrame = true;
                    Time.timeScale = GetTimeScale();
                }
            }
        }
    }
}
