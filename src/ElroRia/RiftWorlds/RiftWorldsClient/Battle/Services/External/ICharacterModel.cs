using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External
{
    /// <summary>
    /// A hero's model outside battle, which plays the animation states it is told to.
    /// </summary>
    public interface ICharacterModel
    {
        CharacterConfigurator character { get; }

        void PlayAnimation(HeroAnimationStates newState);
    }
}
