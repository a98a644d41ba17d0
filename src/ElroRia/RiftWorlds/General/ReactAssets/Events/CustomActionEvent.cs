using React;

namespace ElroRia.RiftWorlds.General.ReactAssets.Events
{
    /// <summary>
    /// A skill's own signal to the trees waiting for it: the hero and the skill that called it.
    /// </summary>
    public class CustomActionEvent : ReactEvent
    {
        public int InGameId;
        public int SkillId;
    }
}
