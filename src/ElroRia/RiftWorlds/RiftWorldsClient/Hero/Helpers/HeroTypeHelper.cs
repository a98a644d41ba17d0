using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Helpers
{
    /// <summary>
    /// Checks on hero roles.
    /// </summary>
    public static class HeroTypeHelper
    {
        /// <summary>
        /// Whether the role is one of a set of roles.
        /// </summary>
        public static bool IsIncluded(HeroTypes type, HeroTypes types)
        {
            return (type & types) != 0;
        }
    }
}
