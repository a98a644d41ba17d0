namespace ElroRia.RiftWorlds.UI
{
    /// <summary>
    /// A hero's progress through the current level; 1 is a full bar.
    /// </summary>
    public class HeroXPBar : BaseProgressBar
    {
        public void SetValue(float progress)
        {
            Progress = progress;
        }
    }
}
