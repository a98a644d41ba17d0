/*
 * An interface whose one method hands out the tutorial's setup as a single
 * TutorialConfigurationVO.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Services.Externals.api
{
    /// <summary>
    /// Gives the tutorial's setup.
    /// </summary>
    public interface ITutorialConfigurationProvider
    {
        TutorialConfigurationVO GetTutorialConfiguration();
    }
}
