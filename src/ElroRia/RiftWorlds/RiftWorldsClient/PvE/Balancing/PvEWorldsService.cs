/*
 * Builds, on the first query that needs it, the adventure worlds with their zones sorted by
 * difficulty, a lookup of every battle by id, the dungeon zones by id, and one flat list of
 * adventure battles in play order. All of this comes from the configuration providers in
 * ExternalDependenciesRegistry. The result is never rebuilt, so later changes to the configuration
 * go unseen. GetNextBattle walks a dungeon zone's own battle list, and walks the flat order for
 * adventure battles. GetWorldEntity is not cached and scans the world configurations on each call.
 */
using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Dungeon.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Balancing.Entities.impl;
using ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Balancing.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Services;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvE.Balancing
{
    /// <summary>
    /// The PvE adventure's worlds with their zones and the daily dungeon's zones, each zone with its
    /// battles, made once from the world, zone, PvE world and battle configurations.
    /// </summary>
    public class PvEWorldsService
    {
        /// <summary>
        /// Null until Build runs, which is also how Build tells that it has already run.
        /// </summary>
        private List<PveWorldMapVO> worlds;
        /// <summary>
        /// Adventure and dungeon battles share this one id space. Dungeon zones are built second,
        /// so a dungeon battle overwrites an adventure battle with the same id.
        /// </summary>
        private Dictionary<int, IPvEBattleEntity> battles;
        private Dictionary<int, IDungeonZoneEntity> dungeonZones;
        /// <summary>
        /// The battles of each world's zones in difficulty order, with the worlds in the order the
        /// PvE world configuration lists them.
        /// </summary>
        private List<IPvEBattleEntity> adventureOrder;

        public IReadyOnlyList<PveWorldMapVO> GetWorlds()
        {
            Build();
            return worlds.ToReadOnly();
        }

        /// <summary>
        /// The adventure world on the map; null for a world the adventure hasn't.
        /// </summary>
        public PveWorldMapVO GetWorld(Worlds world)
        {
            Build();
            // Returns the first world whose type matches, or null when none does.
            return worlds.Find(candidate => candidate.World.WorldType == world);
        }

        /// <summary>
        /// A configured world; null for one the configuration lacks.
        /// </summary>
        public IWorldEntity GetWorldEntity(Worlds world)
        {
            foreach (WorldConfigurationVO configuration in ExternalDependenciesRegistry.Get<IWorldConfigurationProvider>().GetWorlds())
            {
                if (configuration.WorldType == world)
                {
                    return configuration;
                }
            }
            return null;
        }

        /// <summary>
        /// The PvE battle of an id, of the adventure or the dungeon; null for an id no zone has.
        /// </summary>
        public IPvEBattleEntity GetBattle(int battleId)
        {
            Build();
            IPvEBattleEntity battle;
            // On a miss, TryGetValue leaves battle null, which becomes the result.
            battles.TryGetValue(battleId, out battle);
            return battle;
        }

        public IDungeonZoneEntity GetDungeonZone(int zoneId)
        {
            Build();
            IDungeonZoneEntity zone;
            dungeonZones.TryGetValue(zoneId, out zone);
            return zone;
        }

        /// <summary>
        /// The battle played after a battle: the next of its zone; after an adventure zone's last, the
        /// first of the world's next difficulty, then of the next world. Null after the last.
        /// </summary>
        public IPvEBattleEntity GetNextBattle(IPvEBattleEntity battle)
        {
            Build();
            IDungeonBattleEntity dungeonBattle = battle as IDungeonBattleEntity;
            if (dungeonBattle != null)
            {
                IReadyOnlyList<IDungeonBattleEntity> zoneBattles = dungeonBattle.Zone.Battles;
                // The loop stops before the last index, so the last battle, or a battle the zone
                // doesn't list, gives null. For zone battles 7, 8 and 9: 7 gives 8, 8 gives 9, and
                // 9 gives null.
                for (int i = 0; i < zoneBattles.Count - 1; i++)
                {
                    if (zoneBattles[i].Id == battle.Id)
                    {
                        return zoneBattles[i + 1];
                    }
                }
                return null;
            }
            // Matched by Id rather than by reference. For zones of difficulty 1 with battles 1 and
            // 2 and difficulty 2 with battle 3, battle 2 gives 3, and the world's last battle
            // gives the next world's first.
            int index = adventureOrder.FindIndex(candidate => candidate.Id == battle.Id);
            return index >= 0 && index + 1 < adventureOrder.Count ? adventureOrder[index + 1] : null;
        }

        private void Build()
        {
            if (worlds != null)
            {
                return;
            }
            worlds = new List<PveWorldMapVO>();
            battles = new Dictionary<int, IPvEBattleEntity>();
            dungeonZones = new Dictionary<int, IDungeonZoneEntity>();
            adventureOrder = new List<IPvEBattleEntity>();

            // When two configurations share an id, the later one wins.
            Dictionary<int, BattleConfigurationVO> configurations = new Dictionary<int, BattleConfigurationVO>();
            foreach (BattleConfigurationVO configuration in ExternalDependenciesRegistry.Get<IBattleConfigurationProvider>().GetBattles())
            {
                configurations[configuration.Id] = configuration;
            }
            IReadyOnlyList<ZoneConfigurationVO> zones = ExternalDependenciesRegistry.Get<IZoneConfigurationProvider>().GetZones();

            foreach (PvEWorldConfigurationVO world in ExternalDependenciesRegistry.Get<IPvEWorldConfigurationProvider>().GetPvEWorlds())
            {
                List<IPvEAdventureZoneEntity> worldZones = new List<IPvEAdventureZoneEntity>();
                foreach (ZoneConfigurationVO zoneConfiguration in zones)
                {
                    // Only PvE zones of the world being built are taken; dungeon zones follow in
                    // the second pass.
                    if (zoneConfiguration.GameMode != GameModeTypes.PvE || zoneConfiguration.World != world.World)
                    {
                        continue;
                    }
                    PvEAdventureZoneEntity zone = new PvEAdventureZoneEntity(zoneConfiguration);
                    foreach (int battleId in zoneConfiguration.BattleIds)
                    {
                        // Every battle id a zone lists needs a battle configuration, or the
                        // indexer throws KeyNotFoundException.
                        PvEAdventureBattleEntity battle = new PvEAdventureBattleEntity(configurations[battleId], zone);
                        zone.AddBattle(battle);
                        battles[battleId] = battle;
                    }
                    worldZones.Add(zone);
                }
                // List.Sort is not stable, so zones of equal difficulty have no fixed relative
                // order on the map or in adventureOrder.
                worldZones.Sort((a, b) => a.Difficulty.CompareTo(b.Difficulty));
                foreach (IPvEAdventureZoneEntity zone in worldZones)
                {
                    foreach (IPvEAdventureBattleEntity battle in zone.Battles)
                    {
                        adventureOrder.Add(battle);
                    }
                }
                // The world entity is null when the world configuration lacks this PvE world.
                worlds.Add(new PveWorldMapVO(GetWorldEntity(world.World), worldZones));
            }

            // Dungeon zones are taken from every world and kept out of adventureOrder, so their
            // next battle is found only within their own zone.
            foreach (ZoneConfigurationVO zoneConfiguration in zones)
            {
                if (zoneConfiguration.GameMode != GameModeTypes.Dungeon)
                {
                    continue;
                }
                DungeonZoneEntity zone = new DungeonZoneEntity(zoneConfiguration);
                foreach (int battleId in zoneConfiguration.BattleIds)
                {
                    DungeonBattleEntity battle = new DungeonBattleEntity(configurations[battleId], zone);
                    zone.AddBattle(battle);
                    battles[battleId] = battle;
                }
                // A later zone with the same id replaces the earlier one in the lookup.
                dungeonZones[zoneConfiguration.Id] = zone;
            }
        }
    }
}
