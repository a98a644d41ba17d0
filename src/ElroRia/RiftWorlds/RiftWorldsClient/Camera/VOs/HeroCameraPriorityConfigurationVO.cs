using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Camera.VOs
{
    /// <summary>
    /// The bones of a hero the camera may cut to, for each kind of trigger, with their priorities.
    /// </summary>
    public class HeroCameraPriorityConfigurationVO
    {
        public static readonly HeroCameraPriorityConfigurationVO Empty = new HeroCameraPriorityConfigurationVO();

        private readonly Dictionary<CameraTriggerTypes, Dictionary<string, int>> bones = new Dictionary<CameraTriggerTypes, Dictionary<string, int>>();

        /// <summary>
        /// Configures a bone the camera may cut to for a trigger, with its priority.
        /// </summary>
        public void SetBonePriority(CameraTriggerTypes triggerType, string boneName, int priority)
        {
            Dictionary<string, int> triggerBones;
            if (!bones.TryGetValue(triggerType, out triggerBones))
            {
                triggerBones = new Dictionary<string, int>();
                bones.Add(triggerType, triggerBones);
            }
            triggerBones[boneName] = priority;
        }

        /// <summary>
        /// The bones for a trigger, by name, with their priorities; none when not configured.
        /// </summary>
        public Dictionary<string, int> GetBones(CameraTriggerTypes triggerType)
        {
            Dictionary<string, int> triggerBones;
            return bones.TryGetValue(triggerType, out triggerBones) ? new Dictionary<string, int>(triggerBones) : new Dictionary<string, int>();
        }
    }
}
