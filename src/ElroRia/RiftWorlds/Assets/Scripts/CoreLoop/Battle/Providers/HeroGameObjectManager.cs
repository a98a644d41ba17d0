/*
 * Keeps one lazily created instance that maps hero in-game ids to the CharacterConfigurator built
 * for each hero. SpawnHero reads the hero's team from HeroSpawnService and builds the object
 * through BattleHeroEntityBuilder, adding a 90-degree turn and mirroring right-team heroes, then
 * registers it by id. Remove terminates the object's triggers and destroys its GameObject before
 * dropping the entry. The constructor subscribes to StopBattleSignal, which only clears the map,
 * and to StartNextWaveSignal, which removes every spawned right-team hero. Lookups of unknown ids
 * log a warning and return null.
 */
using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.api;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.impl;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.VOs;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Signals;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers
{
    public class HeroGameObjectManager
    {
        /// <summary>
        /// Set on the first read of Instance and never reset here; the constructor is private, so
        /// Instance is the only way to get one.
        /// </summary>
        private static HeroGameObjectManager _instance;
        /// <summary>
        /// Holds at most one configurator per id, because Add throws on a duplicate.
        /// </summary>
        private readonly IDictionary<int, CharacterConfigurator> heroes = new Dictionary<int, CharacterConfigurator>();
        private readonly IHeroEntityBuilder heroEntityBuilder;

        private HeroGameObjectManager()
        {
            // Runs once, on first access to Instance, so both handlers stay registered for as long
            // as the static instance is referenced.
            SignalRegistry.Get<StopBattleSignal>().AddListener(OnBattleEnded);
            SignalRegistry.Get<StartNextWaveSignal>().AddListener(OnStartNextWave);
            heroEntityBuilder = new BattleHeroEntityBuilder();
        }

        public static HeroGameObjectManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new HeroGameObjectManager();
                }

                return _instance;
            }
        }

        public CharacterConfigurator SpawnHero(int heroIngameId, Vector3 position, Quaternion rotation)
        {
            HeroAdapter heroStatus = ServiceRegistry.Get<HeroSpawnService>().GetHero<HeroAdapter>(heroIngameId);
            // Multiplying on the right turns the requested rotation by a further 90 degrees around
            // the up axis, measured in the rotation's own frame.
            rotation *= Quaternion.AngleAxis(90, Vector3.up);

            var heroEntityConstructionParameterVO = new HeroEntityConstructionParameterVO(heroIngameId)
            {
                Position = position,
                Rotation = rotation,
                Mirror = heroStatus.Team == Teams.RIGHT
            };

            CharacterConfigurator hero = heroEntityBuilder.Build(heroEntityConstructionParameterVO);

            // Build has already run when this line is reached, so spawning an id that is still
            // registered throws ArgumentException only after the object exists.
            Add(heroIngameId, hero);
            return hero;
        }

        public void Remove(int heroIngameId)
        {
            // Unknown ids are ignored, so calling Remove twice is harmless.
            if (heroes.TryGetValue(heroIngameId, out CharacterConfigurator heroConfigurator))
            {
                // Triggers on the object are terminated before the object is destroyed.
                TriggerHelper.TerminateAll(heroConfigurator.gameObject);
                // Unity destroys the object at the end of the frame, but the dictionary entry is
                // removed at once, so lookups fail immediately.
                UnityEngine.Object.Destroy(heroConfigurator.gameObject);
                heroes.Remove(heroIngameId);
            }
        }

        public GameObject GetHeroGameObject(int heroIngameId)
        {
            if (heroes.TryGetValue(heroIngameId, out CharacterConfigurator character))
            {
                return character.gameObject;
            }

            Log.Warning(LogCategory.COMMON, 5, $"Hero With ID:{heroIngameId} is not found in the dictionary");
            return null;
        }

        public CharacterConfigurator GetHeroConfigurator(int heroIngameId)
        {
            if (heroes.TryGetValue(heroIngameId, out CharacterConfigurator character))
            {
                return character;
            }

            Log.Warning(LogCategory.COMMON, 5, $"Hero With ID:{heroIngameId} is not found in the dictionary");
            return null;
        }

        private void Add(int heroIngameId, CharacterConfigurator hero)
        {
            if (!heroes.ContainsKey(heroIngameId))
            {
                heroes.Add(heroIngameId, hero);
            }
            else
            {
                throw new ArgumentException($"Hero with ID :{heroIngameId} is already in the dictionary");
            }
        }

        private void OnBattleEnded()
        {
            // Only drops the references; the hero GameObjects themselves are not destroyed here.
            heroes.Clear();
        }

        private void OnStartNextWave()
        {
            HeroSpawnService heroSpawnService = ServiceRegistry.Get<HeroSpawnService>();
            // Only right-team heroes are removed between waves; left-team heroes and their objects
            // stay registered.
            InternalList<IBattleHeroEntity> spawnedEnemyHeroes = heroSpawnService.GetSpawnedHeroes<IBattleHeroEntity>(Teams.RIGHT);
            for (int i = 0; i < spawnedEnemyHeroes.Count; ++i)
            {
                Remove(spawnedEnemyHeroes[i].InGameId);
            }
        }
    }
}
