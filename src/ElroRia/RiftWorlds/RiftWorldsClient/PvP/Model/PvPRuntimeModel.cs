using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.Model
{
    /// <summary>
    /// The player's PvP rank, and the PvP match being played: the opponent, the opponent's name, the
    /// team it fights with, its heroes and its leader.
    /// </summary>
    public class PvPRuntimeModel : BaseModel
    {
        public PvPRankVO Rank { get; set; }

        public long OpponentId { get; set; }

        public string OpponentName { get; set; }

        public TeamVO OpponentTeam { get; set; }

        public List<HeroVO> OpponentHeroes { get; set; }

        public HeroVO OpponentLeader { get; set; }
    }
}
