using ElroRia.RiftWorlds.Communication.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Playground.Model
{
    /// <summary>
    /// The battle playground, the tool where battles are set up by hand: whether the game is in it, the
    /// setup being played, and the star value and level of the heroes placed there.
    /// </summary>
    public class PlaygroundModel : BaseModel
    {
        public bool IsInPlayground { get; set; }

        public PlaygroundConfigurationVO CurrentConfiguration { get; set; } = new PlaygroundConfigurationVO();

        public int CurrentStars { get; set; }

        public int CurrentLevel { get; set; }
    }
}
