using ElroRia.RiftWorlds.Communication.Model;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Playground.Model
{
    /// <summary>
    /// The battle playground, the tool where battles are set up by hand: whether the game is in it, and the
    /// star value and level of the heroes placed there.
    /// </summary>
    public class PlaygroundModel : BaseModel
    {
        public bool IsInPlayground { get; set; }

        public int CurrentStars { get; set; }

        public int CurrentLevel { get; set; }
    }
}
