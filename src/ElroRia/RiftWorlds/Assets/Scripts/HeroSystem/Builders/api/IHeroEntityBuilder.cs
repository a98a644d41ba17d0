using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.api
{
    /// <summary>
    /// Builds a hero's object for a hero of the battle.
    /// </summary>
    public interface IHeroEntityBuilder
    {
        CharacterConfigurator Build(HeroEntityConstructionParameterVO parameters);
    }
}
