/*
 * Unity asset that stores the battle grid configuration for the battlefield.
 */
using ElroRia.RiftWorlds.RiftWorldsClient;
using UnityEngine;

namespace ElroRia.RiftWorlds.Config
{
    public class BattleFieldGridSetupSO : ScriptableObject
    {
        public BattleGridConfigurationVO BattleGridConfigurationVO;
    }
}
