/*
 * Builds and drives a scrollable list of world-map levels. The abstract base fetches the list
 * controller in Awake, sends row clicks through a select sound into SelectLevel, and leaves
 * filling the list and activating a level to subclasses. The PvE subclass turns a zone's battles
 * into WorldmapLevel rows and picks one to select: the requested target if it is unlocked,
 * otherwise the last unlocked battle. It then hands the rows to the controller, selects that level
 * and scrolls to it. Activating a level dispatches its battle entity on a signal.
 */
using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.Pve;
using DG.Tweening;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Collections;
using ElroRia.RiftWorlds.Audio;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.WorldMap.LevelList;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Balancing.Entities.impl;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.api;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.WorldMap.LevelList
{
    public abstract class WorldMapLevelsList : BaseUI
    {
        /// <summary>
        /// Assigned in Awake; every other member goes through it, so none of them may run before
        /// Awake.
        /// </summary>
        protected LevelListController levelListController;


        protected override void Awake()
        {
            base.Awake();
            levelListController = GetUIComponent<LevelListController>("LevelsScroll/ScrollRect/Controller");
            levelListController.SetUpTooltips(new LevelListTooltipCollection());
        }


        public virtual void RegisterView()
        {
            levelListController.RegisterView();
        }

        public virtual void UnRegisterView()
        {
            levelListController.UnRegisterView();
        }

        public virtual void RegisterCore()
        {
        }

        public virtual void UnRegisterCore()
        {
        }

        /// <summary>
        /// Last level passed to SelectLevel, which can be null; WorldMapLevelPanel reads its
        /// BattleEntity when play is pressed.
        /// </summary>
        public WorldmapLevel SelectedLevel { get; private set; }

        protected void Initialize()
        {
            // The callback is set before the list is filled, so clicks on rows built by
            // InitializeLevelsList reach OnLevelButtonPressed.
            levelListController.ButtonClickCallBack = OnLevelButtonPressed;

            InitializeLevelsList();
        }

        /// <summary>
        /// Used by both clicks and initialization; it stores the level, highlights it in the
        /// controller, then lets the subclass act on it.
        /// </summary>
        protected void SelectLevel(WorldmapLevel level)
        {
            SelectedLevel = level;

            levelListController.SelectItem(level);

            ActivateLevel(level);
        }

        protected abstract void InitializeLevelsList();

        protected abstract void ActivateLevel(WorldmapLevel level);

        protected void JumpToElement(WorldmapLevel level)
        {
            // LevelIndex is the battle's position in zone.Battles, which matches the row's data
            // index because rows are added in that order.
            levelListController.myScroller.JumpToDataIndex(level.LevelIndex, 0.75f, 0.5f, true);
        }

        private void OnLevelButtonPressed(WorldmapLevel level)
        {
            UIAudioManager.Instance.PlaySound(UISounds.Select);
            SelectLevel(level);
        }
    }

    public abstract class WorldMapPvELevelList<T, Z> : WorldMapLevelsList where T : IPvEBattleEntity
        where Z : IZoneEntity<T>
    {
        protected WorldMapPvELevelList()
        {
        }

        /// <summary>
        /// Battle requested through Initialize(T); when it is null, FindTargetLevel returns null
        /// and the last unlocked battle is used.
        /// </summary>
        protected T targetLevel;

        protected virtual void InitializeWithZone(Z zone)
        {
            // Stays null when every battle is locked; SelectLevel then stores null and
            // no jump is made.
            WorldmapLevel uiTargetLevel = null;

            List<WorldmapLevel> worldMapLevels = new List<WorldmapLevel>();
            // Every non-locked battle overwrites uiTargetLevel, so the last one wins: if only
            // indices 0 and 1 are not LOCKED, the target ends at index 1.
            for (int l = 0; l < zone.Battles.Count; l++)
            {
                IPvEBattleEntity battle = (IPvEBattleEntity)zone.Battles[l];
                WorldmapLevel worldMapLevel = new WorldmapLevel(l, battle, battle.Name, battle.ProgressState,
                    battle.Reward.GetPrimaryReward());
                worldMapLevels.Add(worldMapLevel);

                if (battle.ProgressState != PvEBattleProgress.LOCKED)
                    uiTargetLevel = worldMapLevel;
            }

            // A requested target replaces the default only when it was found and is not locked.
            var switchToLaterLevel = FindTargetLevel(worldMapLevels);
            if (switchToLaterLevel != null)
                uiTargetLevel = switchToLaterLevel;


            // The rows are handed over before SelectLevel and JumpToElement refer to one of them.
            levelListController.UpdateData(worldMapLevels);

            SelectLevel(uiTargetLevel);

            if (uiTargetLevel != null)
                JumpToElement(uiTargetLevel);
        }

        /// <summary>
        /// The target is stored first because Initialize leads into list filling, where
        /// FindTargetLevel reads it.
        /// </summary>
        public virtual void Initialize(T targetLevel)
        {
            this.targetLevel = targetLevel;
            Initialize();
        }

        /// <summary>
        /// A null level, meaning no battle was unlocked, dispatches nothing.
        /// </summary>
        protected sealed override void ActivateLevel(WorldmapLevel level)
        {
            if (level != null)
            {
                SignalRegistry<IPvEBattleEntity>.Get<SetPvEBattleSignal>().Dispatch(level.BattleEntity);
            }
        }

        /// <summary>
        /// Matches on battle Id; a match that is LOCKED is skipped, so a locked target yields null
        /// unless a later row with the same Id is unlocked.
        /// </summary>
        private WorldmapLevel FindTargetLevel(List<WorldmapLevel> worldMapLevels)
        {
            if (targetLevel != null)
            {
                for (int index = 0; index < worldMapLevels.Count; index++)
                {
                    WorldmapLevel iWorldmapLevel = worldMapLevels[index];
                    if (iWorldmapLevel.BattleEntity.Id == targetLevel.Id)
                    {
                        if (iWorldmapLevel.Progress != PvEBattleProgress.LOCKED)
                            return iWorldmapLevel;
                    }
                }
            }

            return null;
        }
    }




    /// <summary>
    /// Row data fixed at construction; Progress is an enum copied from the battle, so later changes
    /// to the battle's ProgressState do not reach an existing row.
    /// </summary>
    public class WorldmapLevel
    {
        public WorldmapLevel(int levelIndex, IPvEBattleEntity battleEntity, LocalizableText levelName, PvEBattleProgress progress, ABaseRewardEntity primaryReward)
        {
            LevelIndex = levelIndex;
            BattleEntity = battleEntity;
            LevelName = levelName;
            Progress = progress;
            PrimaryReward = primaryReward;
        }

        public IPvEBattleEntity BattleEntity { get; private set; }

        public int LevelIndex { get; private set; }

        public LocalizableText LevelName { get; private set; }

        public PvEBattleProgress Progress { get; private set; }

        public ABaseRewardEntity PrimaryReward { get; private set; }
    }

}
