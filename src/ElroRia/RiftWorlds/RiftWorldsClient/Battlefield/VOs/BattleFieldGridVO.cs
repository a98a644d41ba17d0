/*
 * Holds one grid per team. The dictionary passed in is stored as is, not copied, so later changes
 * the caller makes to it show through.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs
{
    /// <summary>
    /// The battle grid: each team's half.
    /// </summary>
    public class BattleFieldGridVO
    {
        public BattleFieldGridVO(Dictionary<Teams, TeamGridVO> teamsGrid)
        {
            TeamsGrid = teamsGrid;
        }

        public Dictionary<Teams, TeamGridVO> TeamsGrid { get; private set; }
    }
}
