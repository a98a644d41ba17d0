using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.api
{
    /// <summary>
    /// Adds one part (components, settings) to a hero's object while it is built.
    /// </summary>
    public interface IHeroEntityComponentBuilder
    {
        void BuildComponent(HeroEntityConstructionVO constructionVo);
    }
}
