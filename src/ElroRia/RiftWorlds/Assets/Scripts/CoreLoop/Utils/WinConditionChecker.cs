/*
 * Reports whether one side of a battle has no living heroes by asking the registered BattleService
 * about the enemy or the friendly team. The class carries the ReactExpose attribute.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using React;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Utils
{
    [ReactExpose]
    public class WinConditionChecker : MonoBehaviour
    {
        /// <summary>
        /// Looks up the battle service on every call instead of caching it.
        /// </summary>
        public bool AllEnemyUnitsDead()
        {
            return ServiceRegistry.Get<BattleService>().AreAllHeroesDead(Teams.Enemies);
        }

        public bool AllFriendlyUnitsDead()
        {
            return ServiceRegistry.Get<BattleService>().AreAllHeroesDead(Teams.Friendlies);
        }

        public void ShowResuiltScreen()
        {
        }
    }
}
