/*
 * Keeps a base time scale and a multiplier, both starting at 1, and writes their product into
 * Unity's global Time.timeScale. While paused, Time.timeScale stays at 0 and setters only store
 * their values; unpausing applies the current product again. Pause changes dispatch
 * BattlePausedSignal or BattleUnpausedSignal, once per real transition.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers
{
    public class UnityTimeScaleProvider : ExternalService, ITimeScaleProvider
    {
        // default values
        private const float DefaultTimeScale = 1.0f;
        private const float DefaultTimeScaleMultiplier = 1.0f;
        private bool isPaused;

        // current values
        private float currentTimeScale;
        private float currentTimeScaleMultiplier;

        public UnityTimeScaleProvider()
        {
            isPaused = false;
            ResetTimeScale();
            ResetTimeScaleMultiplier();
        }

        #region Public API

        public float GetTimeScale()
        {
            // Effective scale is base times multiplier, e.g. 2 * 1.5 = 3.
            return currentTimeScale * currentTimeScaleMultiplier;
        }

        public float GetTimeScaleMultiplier()
        {
            return currentTimeScaleMultiplier;
        }

        public float GetInversedTimeScale(bool ignorePause = false)
        {
            // Returns 0 while paused unless ignorePause is true, or when the base scale is 0;
            // otherwise 1 over the product, e.g. base 2 and multiplier 1.5 give 1/3.
            return isPaused && !ignorePause || currentTimeScale == 0f ? 0f : 1.0f / GetTimeScale();
        }

        public float GetInversedTimeScaleWithMultiplier(bool ignorePause = false)
        {
            // Divides by the base scale alone and leaves the multiplier out: base 2 with
            // multiplier 1.5 gives 0.5.
            return isPaused && !ignorePause || currentTimeScale == 0f ? 0f : 1.0f / currentTimeScale;
        }

        public void SetTimeScale(float timeScale)
        {
            currentTimeScale = timeScale;

            // While paused the value is only stored; SetPaused(false) applies it later.
            if (!isPaused)
            {
                Time.timeScale = GetTimeScale();
            }
        }

        public void ResetTimeScale()
        {
            SetTimeScale(DefaultTimeScale);
        }

        public void SetTimeScaleMultiplier(float timeScaleMultiplier)
        {
            currentTimeScaleMultiplier = timeScaleMultiplier;

            if (!isPaused)
            {
                Time.timeScale = GetTimeScale();
            }
        }

        public void ResetTimeScaleMultiplier()
        {
            SetTimeScaleMultiplier(DefaultTimeScaleMultiplier);
        }

        public void SetPaused(bool isPaused)
        {
            // A call that repeats the current state does nothing, so each signal fires only on an
            // actual change.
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
                    Time.timeScale = GetTimeScale();
                    SignalRegistry.Get<BattleUnpausedSignal>().Dispatch();
                }
            }
        }

        public bool IsPaused()
        {
            return isPaused;
        }

        #endregion
    }
}
