/*
 * Bundles a hero's adapter, GameObject and CharacterConfigurator with the construction parameters,
 * all as public fields with no checks.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.VOs
{
    public class HeroEntityConstructionVO
    {
        public HeroAdapter Hero;
        public GameObject HeroGameObject;
        public CharacterConfigurator HeroConfigurator;
        public HeroEntityConstructionParameterVO Parameters;
    }
}
