/*
 * Stores the hero externals configuration passed in through SetHeroConfig.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using UnityEngine;

public class CharacterBoundsDrawer : MonoBehaviour
{
    private HeroExternalsConfigurationVO heroConfigVO;

    public void SetHeroConfig(HeroExternalsConfigurationVO config)
    {
        heroConfigVO = config;
    }
}
