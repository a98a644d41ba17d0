using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.Context
{
    /// <summary>
    /// Opens a hero screen for one hero: the hero, the heroes the screen pages through, and the part
    /// of the details screen shown first.
    /// </summary>
    public class HeroContext : TransitionContext
    {
        /// <summary>
        /// The hero alone is paged through.
        /// </summary>
        public HeroContext(long heroId)
            : this(heroId, new[] { heroId }.ToReadOnly())
        {
        }

        public HeroContext(long heroId, IReadyOnlyList<long> heroCollection, HeroDetailsState heroDetailsState = HeroDetailsState.HeroDetails)
        {
            HeroId = heroId;
            HeroCollection = heroCollection;
            HeroDetailsState = heroDetailsState;
        }

        public long HeroId { get; private set; }

        public IReadyOnlyList<long> HeroCollection { get; private set; }

        public HeroDetailsState HeroDetailsState { get; private set; }
    }
}
