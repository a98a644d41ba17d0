/*
 * Slides a level-selection popup in from the right and out again, showing the dungeon list or the
 * adventure PvE list depending on game mode. Show initializes the matching list with the requested
 * battle and remembers it as the active list. The play button then opens the battle setup dialog
 * for that list's selected level. During either slide, a signal turns interaction off for the
 * WorldMap blocking source, and turns it back on when the tween completes. Awake fetches the
 * children by path, so Show and the register calls depend on it having run.
 */
using DG.Tweening;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.WorldMap.LevelList;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Dungeon.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.api;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;
using UniExtensions;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.WorldMap
{
    public class WorldMapLevelPanel : BaseUI
    {
        /// <summary>
        /// Raised by the island click area; the panel does not hide itself there.
        /// </summary>
        public GenericAction OnClosed;

        /// <summary>
        /// Duration in seconds of each slide.
        /// </summary>
        private const float AnimationLength = 0.33f;
        private RectTransform popupContainer;
        /// <summary>
        /// Resting position captured in Awake; the slide-in ends here and the slide-out starts
        /// here.
        /// </summary>
        private Vector2 popupOrigPos;

        private BaseButton nextButton;
        private BaseButton closeButton;

        /// <summary>
        /// Set by Show for DUNGEON or PVEADVENTURE; any other mode leaves the earlier value, which
        /// is null before the first such call.
        /// </summary>
        private WorldMapLevelsList activeLevelList;

        private WorldMapDungeonLevelList dungeonLevelList;
        private WorldMapAdventurePvELevelList pveLevelList;

        protected override void Awake()
        {
            base.Awake();
            popupContainer = GetUIComponent<RectTransform>("Background");
            popupOrigPos = popupContainer.anchoredPosition;

            nextButton = GetUIComponent<BaseButton>("Background/PlayButton");
            closeButton = GetUIComponent<BaseButton>("IslandClickArea");

            dungeonLevelList = GetUIComponent<WorldMapDungeonLevelList>("Background/DungeonList");
            pveLevelList = GetUIComponent<WorldMapAdventurePvELevelList>("Background/PvEList");
        }

        public void RegisterView()
        {
            nextButton.AddPressedListener(OnYesPressed);
            closeButton.AddPressedListener(OnClosePressed);

            dungeonLevelList.RegisterView();
            pveLevelList.RegisterView();
        }

        public void UnRegisterView()
        {
            nextButton.RemoveAllPressedListeners();
            closeButton.RemoveAllPressedListeners();

            dungeonLevelList.UnRegisterView();
            pveLevelList.UnRegisterView();
        }

        public void RegisterCore()
        {
            dungeonLevelList.RegisterCore();
            pveLevelList.RegisterCore();
        }

        public void UnRegisterCore()
        {
            nextButton.RemoveAllPressedListeners();

            dungeonLevelList.UnRegisterCore();
            pveLevelList.UnRegisterCore();
        }

        public void Show(GameModeTypes gameMode, IBattleEntity level)
        {
            // A slide-out still running would hide the panel when completed, so finish it first.
            popupContainer.DOComplete();
            SetVisible(true);

            dungeonLevelList.SetVisible(gameMode == GameModeTypes.DUNGEON);
            pveLevelList.SetVisible(gameMode == GameModeTypes.PVEADVENTURE);

            if (gameMode == GameModeTypes.DUNGEON)
            {
                // A battle of another type becomes null through the as cast, so the list is
                // initialized without a target.
                dungeonLevelList.Initialize(level as IDungeonBattleEntity);
                activeLevelList = dungeonLevelList;
            }
            else if (gameMode == GameModeTypes.PVEADVENTURE)
            {
                pveLevelList.Initialize(level as IPvEAdventureBattleEntity);
                activeLevelList = pveLevelList;
            }

            MoveIn();
        }

        public void Hide()
        {
            MoveOut();
        }

        private void MoveIn()
        {
            // Blocks interaction before the slide starts; the completion callback lifts the block.
            SignalRegistry<bool, BlockingSources>.Get<SetInteractiveSignal>().Dispatch(false, BlockingSources.WorldMap);

            popupContainer.DOComplete();
            // Starts half a screen width to the right, for example 960 pixels on a 1920-wide
            // screen.
            popupContainer.anchoredPosition = popupOrigPos + new Vector2(Screen.width / 2f, 0);
            popupContainer.DOAnchorPos(popupOrigPos, AnimationLength).SetEase(Ease.OutCubic).OnComplete(() =>
            {
                SignalRegistry<bool, BlockingSources>.Get<SetInteractiveSignal>().Dispatch(true, BlockingSources.WorldMap);
            });
        }


        private void MoveOut()
        {
            SignalRegistry<bool, BlockingSources>.Get<SetInteractiveSignal>().Dispatch(false, BlockingSources.WorldMap);

            popupContainer.DOComplete();
            popupContainer.anchoredPosition = popupOrigPos;
            // The slide-out eases in, starting slowly and speeding up toward the right edge.
            popupContainer.DOAnchorPos(popupOrigPos + new Vector2(Screen.width / 2f, 0), AnimationLength).SetEase(Ease.InCubic)
                .OnComplete(() =>
                {
                    SignalRegistry<bool, BlockingSources>.Get<SetInteractiveSignal>().Dispatch(true, BlockingSources.WorldMap);

                    // The panel is hidden only after the slide ends, and after interaction is
                    // turned back on.
                    SetVisible(false);
                });
        }

        private void OnYesPressed()
        {
            // Uses whatever level the active list last selected, which Show's initialization sets.
            IBattleEntity battle = activeLevelList.SelectedLevel.BattleEntity;

            BattleSetupContext context = new BattleSetupContext(battle);

            // Opens the battle setup dialog with a context built from that battle.
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.BattleSetup, context);
        }

        private void OnClosePressed()
        {
            if (OnClosed != null)
            {
                OnClosed();
            }
        }
    }
}
