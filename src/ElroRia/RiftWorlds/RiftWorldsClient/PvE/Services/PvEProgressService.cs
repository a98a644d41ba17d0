using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using Com.Elroria.Riftworlds.Protobuf.Data.Pve;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Balancing;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvE.Services
{
    /// <summary>
    /// How far the player got in the PvE battles, as the server sends it (a battle it doesn't name is
    /// locked), and the world and difficulty the player looks at on the map: at first the last world the
    /// player has reached, at the difficulty of its active zone.
    /// </summary>
    public class PvEProgressService
    {
        private readonly Dictionary<int, PvEBattleProgress> progress = new Dictionary<int, PvEBattleProgress>();
        private Worlds currentWorld = Worlds.NO_WORLD;

        public PvEDifficulties CurrentDifficulty { get; private set; }

        public void SetProgress(IDictionary<int, PvEBattleProgress> battles)
        {
            progress.Clear();
            foreach (KeyValuePair<int, PvEBattleProgress> battle in battles)
            {
                progress[battle.Key] = battle.Value;
            }
        }

        public PvEBattleProgress GetBattleProgressByBattleId(int battleId)
        {
            PvEBattleProgress battleProgress;
            return progress.TryGetValue(battleId, out battleProgress) ? battleProgress : PvEBattleProgress.LOCKED;
        }

        public PveWorldMapVO GetCurrentPvEWorld()
        {
            PvEWorldsService worlds = ServiceRegistry.Get<PvEWorldsService>();
            if (currentWorld == Worlds.NO_WORLD)
            {
                PveWorldMapVO lastReached = worlds.GetWorlds()[0];
                foreach (PveWorldMapVO world in worlds.GetWorlds())
                {
                    if (world.Unlocked)
                    {
                        lastReached = world;
                    }
                }
                currentWorld = lastReached.World.WorldType;
                CurrentDifficulty = lastReached.ActiveZone.Difficulty;
            }
            return worlds.GetWorld(currentWorld);
        }

        public void SetCurrentWorld(Worlds world)
        {
            currentWorld = world;
        }

        public void SetCurrentDifficulty(PvEDifficulties difficulty)
        {
            CurrentDifficulty = difficulty;
        }

        public bool IsDifficultyLocked(Worlds world, PvEDifficulties difficulty)
        {
            return !ServiceRegistry.Get<PvEWorldsService>().GetWorld(world).GetZone(difficulty).Unlocked;
        }
    }
}
