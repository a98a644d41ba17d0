/*
 * Turns camera trigger data into camera requests. Start and simple triggers pick a hero id from
 * the event according to its source type and dispatch a CameraTriggerSignal carrying that id with
 * the data's bone, priority, duration and force. Stop triggers and TerminateAll do nothing, so a
 * started camera influence is not ended from here.
 */
using UnityEngine;

using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Events;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Listeners;

using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.VOs;

namespace ElroRia.RiftWorlds.CoreLoop.Battle.React.Triggers.Listeners
{
    public class CameraTriggerListener : AbstractTriggerListener<TriggerableCameraData>
    {
        protected override void StartTrigger(TriggerableCameraData triggerableData, TriggerEvent triggerEvent)
        {
            HandleTrigger(triggerableData, triggerEvent, false);
        }

        protected override void StopTrigger(TriggerableCameraData triggerableData, TriggerEvent triggerEvent)
        {
        }

        public override void TerminateAll()
        {
        }

        protected override void SimpleTrigger(TriggerableCameraData triggerableData, TriggerEvent triggerEvent)
        {
            HandleTrigger(triggerableData, triggerEvent, true);
        }

        private void HandleTrigger(TriggerableCameraData triggerableCamera, TriggerEvent triggerEvent, bool autoDestroy)
        {
            // Each case casts with as to the subclass matching EventSource, so an event whose
            // EventSource disagrees with its class would reach the handler as null.
            switch (triggerEvent.EventSource)
            {
                case TriggerSourceTypes.Skill:
                    StartSkillTrigger(triggerEvent as SkillTriggerEvent, triggerableCamera);
                    break;

                case TriggerSourceTypes.Animation:
                    StartAnimationTrigger(triggerEvent as AnimationTriggerEvent, triggerableCamera);
                    break;

                case TriggerSourceTypes.Basic:
                    StartBasicTrigger(triggerEvent as BasicTriggerEvent, triggerableCamera);
                    break;

                // Unknown sources are logged as a warning and produce no camera request.
                default:
                    Log.Warning(LogCategory.Battle, LogChannel.Camera,
                                "Unhandled trigger source: " + triggerEvent.EventSource);
                    break;
            }
        }

        private void StartSkillTrigger(SkillTriggerEvent triggerEvent, TriggerableCameraData triggerableCameraData)
        {
            // Skill events focus the camera on the caster, not the target, and a null Caster
            // throws here.
            ConveyCameraAI(triggerEvent.Caster.IngameId, triggerableCameraData);
        }

        private void StartAnimationTrigger(AnimationTriggerEvent triggerEvent, TriggerableCameraData triggerableCameraData)
        {
            // Animation and basic events focus on Target, which for an AnimationTrigger is its
            // parent's ITriggerTarget; a null Target throws.
            ConveyCameraAI(triggerEvent.Target.IngameId, triggerableCameraData);
        }

        private void StartBasicTrigger(BasicTriggerEvent triggerEvent, TriggerableCameraData triggerableCameraData)
        {
            ConveyCameraAI(triggerEvent.Target.IngameId, triggerableCameraData);
        }

        private void ConveyCameraAI(int ingameHeroId, TriggerableCameraData triggerableCameraData)
        {
            // The signal instance comes from SignalRegistry keyed by CameraTriggerSignal, and
            // dispatching hands the CameraTriggerVO to whatever listens there.
            var signal = SignalRegistry<CameraTriggerVO>.Get<CameraTriggerSignal>();

            // Fields map one to one: AttachToBone becomes TargetBoneName and BasePriority becomes
            // Priority.
            var arguments = new CameraTriggerVO
                {
                    TargetIngameId = ingameHeroId,
                    TargetBoneName = triggerableCameraData.AttachToBone,
                    Priority = triggerableCameraData.BasePriority,
                    Duration = triggerableCameraData.Duration,
                    Force = triggerableCameraData.Force,
                };

            signal.Dispatch(arguments);
        }
    }
}
