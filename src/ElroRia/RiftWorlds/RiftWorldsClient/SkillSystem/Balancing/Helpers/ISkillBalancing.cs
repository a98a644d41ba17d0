using ElroRia.RiftWorlds.GeneralUtilities;

namespace ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.Helpers
{
    /// <summary>
    /// A part of a skill's balancing: a value that grows with the skill's level.
    /// </summary>
    public interface ISkillBalancing
    {
        void SetLevel(int level);

        float GetValue();

        ModifiableValueTypes GetModifiableType();
    }
}
