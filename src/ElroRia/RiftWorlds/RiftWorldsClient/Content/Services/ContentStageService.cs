using ElroRia.RiftWorlds.GeneralUtilities.Content;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Content.Services
{
    /// <summary>
    /// The content stage the game requires, which the tutorial raises as the player goes on. The build
    /// carries all its content, so the required stage is always loaded.
    /// </summary>
    public class ContentStageService
    {
        private ContentStage requiredStage = ContentStage.TUTORIAL;

        /// <summary>
        /// Whether the game waits at a point that needs content not loaded yet.
        /// </summary>
        public bool HasReachedLockPoint { get; set; }

        public ContentStage GetRequiredContentStage()
        {
            return requiredStage;
        }

        public void SetRequiredContentStage(ContentStage stage)
        {
            requiredStage = stage;
        }

        public bool RequiredContentLoaded()
        {
            return true;
        }
    }
}
