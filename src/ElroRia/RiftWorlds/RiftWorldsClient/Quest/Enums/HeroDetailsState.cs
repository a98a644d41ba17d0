namespace ElroRia.RiftWorlds.RiftWorldsClient.Quest.Enums
{
    /// <summary>
    /// The parts of the hero details screen, in the order of its tabs: the hero's details and the
    /// runes. The code names each part in more than one way; the other names are the same values.
    /// </summary>
    public enum HeroDetailsState
    {
        HeroDetails = 0,
        Runes = 1,
        Hero = HeroDetails,
        Rune = Runes,
        RuneManagement = Runes
    }
}
