/*
 * Turns touch input from the hero placement controller into placing, moving and removing heroes on
 * the battlefield grid, and keeps the grid visuals in step. Awake requests the grid build. When
 * the build finishes, a Grid child object and its cells are created. Screen points are then
 * projected onto a horizontal plane through that child and converted into grid cells. Between
 * events, three fields carry the interaction: the selected hero id, the spawn zone being dragged
 * or selected, and whether a swipe drag is active. OnDragReset clears all three. Spawns and
 * removals go out as signals, with a separate path when the playground model is active.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Grid;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Helpers;
using UnityEngine;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Signals;
using ElroRia.RiftWorlds.CoreLoop.Camera;
using ElroRia.RiftWorlds.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Model;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.CoreLoop.Battle.UI
{
    public class GridMediator : MonoBehaviour
    {
        /// <summary>
        /// World-space cell size, copied from the battlefield model in CreateGridGO. GetCell
        /// divides by these values, so they stay zero until the grid build has finished.
        /// </summary>
        private float cellHeight;
        private float cellWidth;
        private GridView gridView;
        /// <summary>
        /// Horizontal plane through the Grid object's world position. PositionToScreenPoints
        /// intersects camera rays with it.
        /// </summary>
        private Plane plane;
        private Transform gridTransform;
        private BattleFieldGridService gridService;
        private HeroConfigurationService heroConfigurationService;
        private BattleFieldHeroPlacementController placementController;

        /// <summary>
        /// True only between a swipe that began on a placed hero and the next reset. OnSwipeEnd and
        /// OnGridDrag do nothing without it.
        /// </summary>
        private bool isDragging;
        /// <summary>
        /// Zone of the placed hero that is being moved or was tap-selected. It is INVALID for a
        /// hero coming from the hero bar or when nothing is selected.
        /// </summary>
        private SpawnZoneVO draggedSpawnZone = SpawnZoneVO.INVALID;
        /// <summary>
        /// Hero chosen for tap placement. -1 means none, which makes OnTap select a hero instead of
        /// placing one.
        /// </summary>
        private long selectedHeroId = -1;
        /// <summary>
        /// Screen position of the last touch down. OnSwipeStart reads it so the hero grabbed is the
        /// one under where the finger first landed.
        /// </summary>
        private RVector2 touchStartPos = RVector2.Zero;

        private void Awake()
        {
            // Subscribing before BuildGridSignal is dispatched means a build that finishes during
            // that dispatch is still handled.
            SignalRegistry<BattleFieldGridVO>.Get<GridBuildFinishedSignal>().AddListener(OnGridBuildIsFinished);
            // GridView must exist before the build request, because OnGridBuildIsFinished calls
            // CreateCells on it.
            gridView = gameObject.AddComponent<GridView>();
            SignalRegistry.Get<BuildGridSignal>().Dispatch();
            heroConfigurationService = ServiceRegistry.Get<HeroConfigurationService>();
            // Found here because OnEnable, which Unity runs after Awake, subscribes to this
            // controller's events.
            placementController = FindObjectOfType<BattleFieldHeroPlacementController>();
            // These signal listeners last from Awake to OnDestroy. OnNextWave is therefore still
            // received while the object is inactive after battle start.
            SignalRegistry.Get<BattleStartSuccessSignal>().AddListener(OnBattleStartSuccessSignal);
            SignalRegistry.Get<StartNextWaveSignal>().AddListener(OnNextWave);
            SignalRegistry<Teams, SpawnZoneVO>.Get<GridZoneStateChangedSignal>().AddListener(OnZoneStateChanged);
            SignalRegistry<InternalList<SpawnZoneVO>>.Get<HeroSpawnedSignal>().AddListener(OnHeroSpawned);
            // Assigned after the build dispatch. CreateGridGO fetches the service itself rather
            // than reading this field.
            gridService = ServiceRegistry.Get<BattleFieldGridService>();
        }

        private void OnDestroy()
        {
            SignalRegistry<Teams, SpawnZoneVO>.Get<GridZoneStateChangedSignal>().RemoveListener(OnZoneStateChanged);
            SignalRegistry.Get<BattleStartSuccessSignal>().RemoveListener(OnBattleStartSuccessSignal);
            SignalRegistry.Get<StartNextWaveSignal>().RemoveListener(OnNextWave);
            SignalRegistry<InternalList<SpawnZoneVO>>.Get<HeroSpawnedSignal>().RemoveListener(OnHeroSpawned);
        }

        /// <summary>
        /// A completed spawn ends any drag or selection, whichever input path caused it.
        /// </summary>
        private void OnHeroSpawned(InternalList<SpawnZoneVO> spawnedHeroes)
        {
            OnDragReset();
        }

        /// <summary>
        /// Looks for a player zone at the cell first. In the playground it falls back to an enemy
        /// zone, so heroes on both sides can be picked up.
        /// </summary>
        private SpawnZoneVO GetZoneFromCell(Vector3 position)
        {
            var zone = gridService.GetZoneFromCell(GetCell(position), Teams.Player);
            if (zone == SpawnZoneVO.INVALID && ModelRegistry.Get<PlaygroundModel>().IsInPlayground)
            {
                zone = gridService.GetZoneFromCell(GetCell(position), Teams.Enemy);
            }

            return zone;
        }

        #region UserActions

        private void OnTouchDown(RVector2 TouchPosition)
        {
            touchStartPos = TouchPosition;
        }

        private void OnTouchUp(RVector2 TouchPosition)
        {
        }

        private void OnSwipeStart(RVector2 TouchPosition)
        {
            // Uses the touch-down position, not the current one, so the swipe grabs the hero the
            // finger started on.
            var pos = PositionToScreenPoints(touchStartPos);
            var zone = GetZoneFromCell(pos);
            if (zone.IsValid())
            {
                gridView.HighlightZone(zone);
                draggedSpawnZone = zone;
                isDragging = true;
            }
            else
            {
                // A swipe that starts off any hero also drops an existing tap selection.
                OnDragReset();
            }
        }

        private void OnSwipeEnd(RVector2 TouchPosition)
        {
            if (draggedSpawnZone == SpawnZoneVO.INVALID || !isDragging)
            {
                return;
            }

            // Releasing outside the world area, as judged by the controller's screen-space check,
            // removes the hero. The zone's in-game id and its team identify which hero.
            if (!placementController.IsPositionInWorld(TouchPosition.ToVector2()))
            {
                SignalRegistry<int, Teams>.Get<RemoveHeroSignal>().Dispatch(draggedSpawnZone.InGameId, gridService.TeamForSpawnZone(draggedSpawnZone));
            }
            else
            {
                var pos = PositionToScreenPoints(TouchPosition);
                // If no free zone fits the dragged hero near the release cell, nothing is
                // dispatched and the drag just resets.
                var spawnZone = GetSpawnZone(pos, draggedSpawnZone.HeroId);
                if (spawnZone.IsValid())
                {
                    spawnZone.HeroId = draggedSpawnZone.HeroId;
                    SpawnHero(spawnZone);
                }
            }

            OnDragReset();
        }

        private void OnGridDrag(RVector2 TouchPosition)
        {
            if (draggedSpawnZone == SpawnZoneVO.INVALID || !isDragging)
            {
                return;
            }

            // Only valid targets are highlighted; over an invalid spot the previous highlight
            // stays.
            var pos = PositionToScreenPoints(TouchPosition);
            var spawnZone = GetSpawnZone(pos, draggedSpawnZone.HeroId);
            if (spawnZone.IsValid())
            {
                gridView.HighlightZone(spawnZone);
            }
        }

        /// <summary>
        /// Tap placement takes two steps. The first tap selects a placed hero, or the bar selects
        /// one through OnHeroSelected. The next grid tap places that hero or switches the
        /// selection.
        /// </summary>
        private void OnTap(RVector2 tapPosition)
        {
            var position = PositionToScreenPoints(tapPosition);

            // A tap on the hero bar removes a tap-selected placed hero from the field. If only a
            // bar hero is selected, the tap returns here and the selection is kept.
            if (placementController.PositionOnHeroBar(tapPosition.ToVector2()))
            {
                if (draggedSpawnZone.IsValid())
                {
                    SignalRegistry<int, Teams>.Get<RemoveHeroSignal>().Dispatch(draggedSpawnZone.InGameId, gridService.TeamForSpawnZone(draggedSpawnZone));
                    OnDragReset();
                }
                
                return;
            }

            // With nothing selected, the tap selects the placed hero underneath and remembers its
            // zone for the later placement, or clears the highlight.
            if (selectedHeroId == -1)
            {
                var zoneTapped = GetZoneFromCell(position);
                if (zoneTapped.IsValid())
                {
                    gridView.HighlightZone(zoneTapped);
                    draggedSpawnZone = zoneTapped;
                    selectedHeroId = zoneTapped.HeroId;
                }
                else
                {
                    gridView.ClearHighlight();
                }
            }
            else
            {
                var cell = GetCell(position);
                // Taps outside the player's area are ignored and keep the selection; the 1-by-1
                // size tests just the tapped cell. The playground also accepts the enemy area.
                if (gridService.OutOfBounds(cell, 1, 1, Teams.Player))
                {
                    if (ModelRegistry.Get<PlaygroundModel>().IsInPlayground)
                    {
                        if (gridService.OutOfBounds(cell, 1, 1, Teams.Enemy))
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                var spawnZone = GetSpawnZone(position, selectedHeroId);
                var zone = GetZoneFromCell(position);
                // Tapping another placed hero switches the selection. Example: with hero 7
                // selected, tapping a cell held by hero 3 selects hero 3 instead of placing hero
                // 7.
                if (zone.IsValid() && zone.HeroId != selectedHeroId)
                {
                    gridView.ClearHighlight();
                    gridView.HighlightZone(zone);
                    draggedSpawnZone = zone;
                    selectedHeroId = zone.HeroId;
                }
                else if (zone.HeroId != selectedHeroId && spawnZone.IsValid())
                {
                    gridView.ClearHighlight();
                    spawnZone.HeroId = selectedHeroId;
                    SpawnHero(spawnZone);
                }
            }
        }

        private void OnDrag(RVector2 vec, long heroId)
        {
            var position = PositionToScreenPoints(vec);

            var spawnZone = GetSpawnZone(position, heroId);
            if (spawnZone.IsValid())
            {
                gridView.HighlightZone(spawnZone);
            }
        }

        /// <summary>
        /// Drops any tap-selected zone, so GetSpawnZone does not pass a placed hero's zone while
        /// searching for the bar hero.
        /// </summary>
        private void OnDragBegin(RVector2 t, long u)
        {
            gridView.ClearHighlight();
            draggedSpawnZone = SpawnZoneVO.INVALID;
        }

        /// <summary>
        /// Shared reset for every input path and for spawn, focus and pause events. It also cancels
        /// the controller's drag, so both agree that no drag is running.
        /// </summary>
        private void OnDragReset()
        {
            isDragging = false;
            placementController.CancelDrag();
            gridView.ClearHighlight();
            draggedSpawnZone = SpawnZoneVO.INVALID;
            selectedHeroId = -1;
        }

        /// <summary>
        /// A hero dragged from the bar spawns into the free zone found under the release point, if
        /// there is one. The state is reset either way.
        /// </summary>
        private void OnDragEnded(RVector2 vec, long heroId)
        {
            var position = PositionToScreenPoints(vec);

            var spawnZone = GetSpawnZone(position, heroId);
            if (spawnZone.IsValid())
            {
                spawnZone.HeroId = heroId;
                SpawnHero(spawnZone);
            }

            OnDragReset();
        }

        /// <summary>
        /// Sizes the search by the hero's balancing GridRows and GridColumns. The playground looks
        /// the hero up by int id and searches with no team argument. Otherwise the search uses the
        /// current player's configuration, is limited to the player team, and passes
        /// draggedSpawnZone, which holds a moved hero's current zone.
        /// </summary>
        private SpawnZoneVO GetSpawnZone(Vector3 position, long heroId)
        {
            SpawnZoneVO spawnZone;
            HeroConfigurationVO heroConfiguration;
            if (ModelRegistry.Get<PlaygroundModel>().IsInPlayground)
            {
                heroConfiguration = heroConfigurationService.GetHeroConfiguration((int)heroId);
                spawnZone = gridService.GetClosestFreeZone(GetCell(position), heroConfiguration.Balancing.GridRows,
                    heroConfiguration.Balancing.GridColumns);
            }
            else
            {
                heroConfiguration = heroConfigurationService.GetCurrentPlayerHeroConfiguration(heroId);
                spawnZone = gridService.FindFreeZoneIncluding(draggedSpawnZone, GetCell(position),
                    heroConfiguration.Balancing.GridRows, heroConfiguration.Balancing.GridColumns, Teams.Player);
            }

            return spawnZone;
        }

        /// <summary>
        /// The playground signal carries the model's stars and level and the zone's own team, so
        /// enemy heroes can be placed. The normal signal always spawns for the player team with the
        /// current account id.
        /// </summary>
        private void SpawnHero(SpawnZoneVO spawnZone)
        {
            if (ModelRegistry.Get<PlaygroundModel>().IsInPlayground)
            {
                var info = new SpawnHeroFromDataVO(spawnZone, (int) spawnZone.HeroId, ModelRegistry.Get<PlaygroundModel>().CurrentStars, ModelRegistry.Get<PlaygroundModel>().CurrentLevel,
                    gridService.TeamForSpawnZone(spawnZone));
                SignalRegistry<SpawnHeroFromDataVO>.Get<SpawnHeroFromDataSignal>().Dispatch(info);
            }
            else
            {
                var accountId = ServiceRegistry.Get<PlayerService>().GetCurrentPlayer().Id;
                SignalRegistry<SpawnZoneVO, Teams, bool, long>.Get<SpawnHeroSignal>().Dispatch(spawnZone, Teams.Player, false, accountId);
            }

            // Clears the selection but not isDragging or the highlight; callers and the
            // HeroSpawnedSignal handler reset those.
            draggedSpawnZone = SpawnZoneVO.INVALID;
            selectedHeroId = -1;
        }

        /// <summary>
        /// Picking a hero in the bar replaces any tap-selected placed hero, so the next grid tap
        /// places the bar hero.
        /// </summary>
        private void OnHeroSelected(long heroId)
        {
            draggedSpawnZone = SpawnZoneVO.INVALID;
            gridView.ClearHighlight();
            selectedHeroId = heroId;
        }

        #endregion

        private Vector3 PositionToScreenPoints(RVector2 position)
        {
            // Returns a world point, not a screen point: the spot where the camera ray through the
            // screen position meets the grid plane.
            Ray ray = CameraGameObjectProvider.Instance.ActiveCamera.Camera.ScreenPointToRay(position.ToVector2());
            float rayDistance;
            plane.Raycast(ray, out rayDistance);
            return ray.GetPoint(rayDistance);
        }


        private Cell GetCell(Vector3 position)
        {
            // Offsets from and unrotates by the Grid transform, then divides by cell size. Adding
            // 0.5 maps points within half a cell of the Grid origin into the range 0 to 1.
            // Example: cellWidth 2 and local x of 3 give 3 / 2 + 0.5 = 2.0.
            var relativePosition = position - gridTransform.position;
            relativePosition = Quaternion.Inverse(gridTransform.rotation) * relativePosition;
            var pos = new Vector2(relativePosition.x / cellWidth + 0.5f,
                relativePosition.z / cellHeight + 0.5f);
            var coordinatesInGrid = pos.ToIntVector2();
            return new Cell(coordinatesInGrid.x, coordinatesInGrid.y);
        }

        private void OnGridBuildIsFinished(BattleFieldGridVO gridVO)
        {
            // Must run first, because it sets the cell size and the Grid transform passed to
            // CreateCells.
            CreateGridGO();
            gridView.CreateCells(gridVO, gridTransform, cellHeight, cellWidth);
        }

        private void CreateGridGO()
        {
            var grid = new GameObject("Grid");
            var gridService = ServiceRegistry.Get<BattleFieldGridService>();
            var model = ModelRegistry.Get<BattleFieldModel>();
            cellHeight = model.CellHeight;
            cellWidth = model.CellWidth;
            // Centres the grid on this object. Example: Width 4 and cellWidth 1 give x = 0.5 - 2 =
            // -1.5. A point at this object's x then becomes 1.5 / 1 + 0.5 = 2.0 in GetCell.
            var gridPos = new Vector3(cellWidth, 0.0f, cellHeight) * 0.5f;
            gridPos -= new Vector3(gridService.Width * cellWidth, 0, gridService.Height * cellHeight) * 0.5f;
            grid.transform.SetParent(gameObject.transform);
            grid.transform.localRotation = Quaternion.identity;
            grid.transform.localPosition = gridPos;
            gridTransform = grid.transform;

            // Built from the world position after parenting, with world up as the normal rather
            // than the grid's own up.
            plane = new Plane(Vector3.up, gridTransform.position);
        }

        private void OnBattleStartSuccessSignal()
        {
            // Deactivation runs OnDisable, which unhooks all input for the battle. OnNextWave
            // reactivates the object, and OnEnable hooks the input up again.
            gameObject.SetActive(false);
        }

        private void OnNextWave()
        {
            gameObject.SetActive(true);
        }

        private void OnZoneStateChanged(Teams team, SpawnZoneVO changedZone)
        {
            // Only player zones refresh their occupied look, in the playground too.
            if (team == Teams.Player)
            {
                gridView.UpdateOccupiedState(changedZone);
            }
        }

        private void OnApplicationFocus(bool focusStatus)
        {
            // Resets whatever the flag's value, so no half-finished drag survives a focus change.
            OnDragReset();
        }

        private void OnApplicationPause(bool paused)
        {
            OnDragReset();
        }

        private void OnDisable()
        {
            // Unhooks every input event hooked in OnEnable, plus the grid build listener that
            // Awake added.
            placementController.OnUserTap -= OnTap;
            placementController.OnHeroSelected -= OnHeroSelected;
            placementController.OnHeroDragBegin -= OnDragBegin;
            placementController.OnHeroDragUpdate -= OnDrag;
            placementController.OnHeroDragEnd -= OnDragEnded;
            placementController.OnHeroDragCancel -= OnDragReset;
            placementController.OnUserSwipeStart -= OnSwipeStart;
            placementController.OnUserSwipeEnd -= OnSwipeEnd;
            placementController.OnUserDrag -= OnGridDrag;
            placementController.OnUserTouchDown -= OnTouchDown;
            placementController.OnUserTouchUp -= OnTouchUp;
            SignalRegistry<BattleFieldGridVO>.Get<GridBuildFinishedSignal>().RemoveListener(OnGridBuildIsFinished);
        }

        private void OnEnable()
        {
            placementController.OnUserTap += OnTap;
            placementController.OnHeroSelected += OnHeroSelected;
            placementController.OnHeroDragBegin += OnDragBegin;
            placementController.OnHeroDragUpdate += OnDrag;
            placementController.OnHeroDragEnd += OnDragEnded;
            placementController.OnHeroDragCancel += OnDragReset;
            placementController.OnUserSwipeStart += OnSwipeStart;
            placementController.OnUserSwipeEnd += OnSwipeEnd;
            placementController.OnUserDrag += OnGridDrag;
            placementController.OnUserTouchDown += OnTouchDown;
            placementController.OnUserTouchUp += OnTouchUp;
        }
    }
}
