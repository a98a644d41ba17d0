using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums
{
    /// <summary>
    /// A hero's role. Flags, so a set of roles can be excluded at once (EffectArea's excludedHeroTypes).
    /// </summary>
    [Flags]
    public enum HeroTypes
    {
        None = 0,
        Tank = 1,
        Fighter = 2,
        Ranger = 4,
        Mage = 8,
        Support = 16
    }
}
