/*
 * Carries a hero id plus transform and mirror settings; only the id is set here, so Rotation and
 * Scale stay all-zero, not identity or one, until assigned.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.VOs
{
    public class HeroEntityConstructionParameterVO
    {
        public int HeroInGameId;
        public Vector3 Position;
        public Quaternion Rotation;
        public Vector3 Scale;
        public bool Mirror;

        public HeroEntityConstructionParameterVO(int heroInGameId)
        {
            HeroInGameId = heroInGameId;
        }
    }
}
