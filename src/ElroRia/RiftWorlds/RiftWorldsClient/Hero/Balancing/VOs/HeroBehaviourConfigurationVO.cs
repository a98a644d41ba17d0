using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs
{
    /// <summary>
    /// How a hero acts in battle: the Resources path of its AI's behaviour tree.
    /// </summary>
    [Serializable]
    public class HeroBehaviourConfigurationVO
    {
        public string PathReactAI;
    }
}
