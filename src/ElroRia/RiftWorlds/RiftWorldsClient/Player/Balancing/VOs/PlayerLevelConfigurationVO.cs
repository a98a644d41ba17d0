using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Player.Balancing.VOs
{
    /// <summary>
    /// A player level of the progression: the XP it takes to reach the next level from it, and the reward,
    /// by its id, the server grants for reaching it.
    /// </summary>
    [Serializable]
    public class PlayerLevelConfigurationVO
    {
        public int Level;
        public int XpForNextLevel;
        public int RewardId;
    }
}
