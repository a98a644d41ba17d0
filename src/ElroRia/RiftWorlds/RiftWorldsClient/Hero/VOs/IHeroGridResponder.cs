using ElroRia.RiftWorlds.Communication.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs
{
    /// <summary>
    /// What a hero grid of the team setup screen shows and changes: a team's heroes or the collection.
    /// </summary>
    public interface IHeroGridResponder
    {
        InternalList<HeroVO> GetHeroData();

        HeroVO GetLeaderHero();

        void RemoveHero(long heroId);

        bool TryReplaceHero(long heroToReplace, long withHero);

        void RepositionHeroes(long heroToReplace, long withHero);
    }
}
