using System;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.VOs
{
    /// <summary>
    /// The tutorial's setup: the battle it is fought in and its waves, with the heroes that help the
    /// player in each.
    /// </summary>
    [Serializable]
    public class TutorialConfigurationVO
    {
        public int BattleId;
        public WaveConfigurationVO[] Waves = new WaveConfigurationVO[0];
    }
}
