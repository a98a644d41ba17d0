namespace ElroRia.RiftWorlds.GeneralUtilities.Logging
{
    /// <summary>
    /// A part of a hero that keeps its own layers and changes them itself when the hero is brought
    /// forward for an ultimate skill or sent back.
    /// </summary>
    public interface IHeroLayerOverrider
    {
        void UpdateLayer(bool isPartOfUltimateSkill);
    }
}
