namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.HomeScreen
{
    using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Heroes;
    using ElroRia.RiftWorlds.Communication;
    using ElroRia.RiftWorlds.Communication.Helpers;
    using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
    using ElroRia.RiftWorlds.MetaLoop.HomeScreen;
    using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
    using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
    using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;
    using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
    using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
    using ElroRia.RiftWorlds.RiftWorldsClient.Team.Service;
    using ElroRia.RiftWorlds.UI;
    using UnityEngine;

    /// <summary>
    /// Creates a display of heroes to be panned in The Home Screen.
    /// </summary>
    public class HomeScreenHeroes : BaseUI
    {
        private enum CameraPanMode
        {
            OnIdle,
            OnDrag,
            OnInertia
        }

        /// <summary>
        /// Drag Planes for the Screen.
        /// </summary>
        [SerializeField]
        private DragArea cameraPanningArea;

        /// <summary>
        /// Parents for positioning hero models.
        /// </summary>
        private Transform[] heroesPositions;

        /// <summary>
        /// All heroes models.
        /// </summary>
        private AsyncHeroModel[] heroModels;

        /// <summary>
        /// Camera for the panning.
        /// </summary>
        private Camera heroesCamera;
        private Vector3 defaultCameraPosition;
        private Vector3 originalCameraPosition;     // this is the camera position before any half-transition happened
        private Quaternion originalCameraRotation;  // this is the camera rotation before any half-transition happened

        /// <summary>
        /// A camera mode (idle, drag, or inertia).
        /// </summary>
        private CameraPanMode currentCameraPanMode;

        /// <summary>
        /// Velocity of the drag.
        /// </summary>
        private float dragVelocity;

        /// <summary>
        /// Time of drag.
        /// </summary>
        private float dragTime;

        /// <summary>
        /// Velocity of hero model when panning.
        /// </summary>
        private Vector3 dampVelocity = Vector3.zero;

        /// <summary>
        /// Position where the drag began.
        /// </summary>
        private float startDragPosition;

        /// <summary>
        /// Current position of the drag.
        /// </summary>
        private float currentDragPosition;

        /// <summary>
        /// The minimum extent of the X axis for which the game camera should move after panning.
        /// </summary>
        private float minCameraPanningPosition;

        /// <summary>
        /// The maximum extent of the X axis for which the game camera should move after panning.
        /// </summary>
        private float maxCameraPanningPosition;

        /// <summary>
        /// Timestamp when the panning has completed.
        /// </summary>
        private float panningFinishedTimestamp;

        /// <summary>
        /// The number of heroes in the scene.
        /// </summary>
        private int numberOfHeroesInScene;

        private static readonly string HomeScreenHeroesPanningSettingsPath = "Configuration/MetaLoop/HomeScreen/HomeScreenHeroesPanningSettings";

        private HomeScreenHeroesPanningSettingsSO homeScreenHeroesPanningSettings;

        /// <summary>
        /// Awakes this instance.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            // Every settings read in this class goes through this asset, so a missing resource at
            // this path surfaces later as a null reference on first use.
            this.homeScreenHeroesPanningSettings = Resources.Load<HomeScreenHeroesPanningSettingsSO>(HomeScreenHeroesPanningSettingsPath);
            this.heroesCamera = this.GetUIComponent<Camera>("Main Camera");
            // Captured once, before any height-based adjustment, so every later layout restarts
            // from the authored camera pose rather than compounding previous offsets.
            this.originalCameraPosition = this.heroesCamera.transform.localPosition;
            this.originalCameraRotation = this.heroesCamera.transform.localRotation;
            // Nine slots each for models and anchor transforms; the scene must hold children named
            // "Hero1" to "Hero9", and a team larger than nine would index past these arrays.
            this.heroModels = new AsyncHeroModel[9];
            this.numberOfHeroesInScene = 0;
            this.heroesPositions = new Transform[9];
            for (int i = 0; i < this.heroesPositions.Length; i++)
            {
                this.heroesPositions[i] = this.GetUIComponent<Transform>("Hero" + (i + 1));
            }
        }

        /// <summary>
        /// Registers the init callbacks.
        /// </summary>
        public void Register()
        {
            this.cameraPanningArea.DragEvent += this.OnCameraPan;
            this.cameraPanningArea.BeginDragEvent += this.OnCameraBeginPan;
            this.cameraPanningArea.EndDragEvent += this.OnCameraEndPan;
        }

        /// <summary>
        /// Un-registers the init callbacks.
        /// </summary>
        public void UnRegister()
        {
            this.cameraPanningArea.DragEvent -= this.OnCameraPan;
            this.cameraPanningArea.BeginDragEvent -= this.OnCameraBeginPan;
            this.cameraPanningArea.EndDragEvent -= this.OnCameraEndPan;
        }

        /// <summary>
        /// Updates the heroes models.
        /// </summary>
        public void UpdateHeroesModels()
        {
            // Rebuilds the whole row: old models are destroyed, the new team is laid out, pan
            // limits are recomputed and the camera is re-framed.
            int teamId = ServiceRegistry.Get<TeamService>().GetNonEmptyTeamId();
            long leaderHeroId = ServiceRegistry.Get<TeamService>().GetCurrentPlayerTeam(teamId).LeaderId;
            float maxHeroHeight = 0;

            // Setup team list
            InternalList<HeroVO> teamList = ServiceRegistry.Get<HeroSortService>().GetCurrentPlayerTeamHeroesSorted(teamId, SortModes.LevelAndRank);

            // Delete previous data
            for (int i = 0; i < this.numberOfHeroesInScene; i++)
            {
                // Only the first numberOfHeroesInScene slots are filled, so the loop never touches
                // null entries left by a smaller previous team.
                this.heroModels[i].ClearHero();
                Destroy(this.heroModels[i].gameObject);
                this.heroModels[i] = null;
            }

            // Create new data
            this.numberOfHeroesInScene = this.InstantiateLeaderAndTeam(teamList, leaderHeroId, out maxHeroHeight);

            // Calculate camera boundaries
            this.minCameraPanningPosition = this.originalCameraPosition.x;  // The original position is always a valid position to start
            this.maxCameraPanningPosition = this.originalCameraPosition.x;  // The original position is always a valid position to start
            for (int i = 0; i < this.numberOfHeroesInScene; i++)
            {
                this.minCameraPanningPosition = Mathf.Min(this.minCameraPanningPosition, this.heroesPositions[i].transform.localPosition.x);
                this.maxCameraPanningPosition = Mathf.Max(this.maxCameraPanningPosition, this.heroesPositions[i].transform.localPosition.x);
            }

            // Resetting to the original pose first keeps ClampCameraPanningPosition and the height
            // framing from building on the pose left by a previous team.
            this.heroesCamera.transform.localPosition = this.originalCameraPosition;
            this.heroesCamera.transform.localRotation = this.originalCameraRotation;
            this.ClampCameraPanningPosition(this.heroesCamera.transform);

            // This writes the camera pose again after the clamp; its x is the original x, which
            // the limits above always include.
            DetermineDefaultCameraLocation(maxHeroHeight);
        }

        /// <summary>
        /// Determines the default camera location. The camera should be higher and closer for big heroes, and lower and farther for small heroes
        /// </summary>
        /// <param name="maxHeroHeight">Max height of heroes displayed.</param>
        private void DetermineDefaultCameraLocation(float maxHeroHeight)
        {
            CameraTransitionPoint minTransition = this.homeScreenHeroesPanningSettings.CameraMin;
            CameraTransitionPoint maxTransition = this.homeScreenHeroesPanningSettings.CameraMax;

            // if the hero is too small or too large, clamp the camera position/rotation to the min/max settings
            float heightCoefficient = Mathf.Min(Mathf.Max(maxHeroHeight, minTransition.HeroHeight), maxTransition.HeroHeight);
            heightCoefficient = (heightCoefficient - minTransition.HeroHeight) / (maxTransition.HeroHeight - minTransition.HeroHeight);

            // apply camera position transition
            this.defaultCameraPosition = this.originalCameraPosition;
            float cameraZMotion = Mathf.Lerp(minTransition.CameraPositionZ, maxTransition.CameraPositionZ, heightCoefficient);
            Vector3 finalCameraPosition = this.defaultCameraPosition;
            finalCameraPosition.z += cameraZMotion;
            this.defaultCameraPosition = finalCameraPosition;
            this.heroesCamera.transform.localPosition = finalCameraPosition;

            // apply camera rotation transition
            float cameraXTilt = Mathf.Lerp(minTransition.CameraRotateX, maxTransition.CameraRotateX, heightCoefficient);
            // The tilt is added to the original pitch as Euler angles, so it never accumulates
            // across repeated calls.
            Vector3 finalCameraRotation = originalCameraRotation.eulerAngles;
            finalCameraRotation += Vector3.right * cameraXTilt;
            this.heroesCamera.transform.localRotation = Quaternion.Euler(finalCameraRotation);
        }

        /// <summary>
        /// Instantiates the leader and team heroes.
        /// </summary>
        /// <returns>The number of Heroes instantiated.</returns>
        /// <param name="teamList">Team list sorted with leader first.</param>
        /// <param name="leaderHeroId">Leader hero identifier.</param>
        /// <param name="maxHeight">Max height of the heroes instantiated</param>
        private int InstantiateLeaderAndTeam(InternalList<HeroVO> teamList, long leaderHeroId, out float maxHeight)
        {
            // Layout: slot 0 is the leader at its authored x, slot 1 goes to the right of the
            // leader, and every later hero extends leftwards. Positions are edges, and each hero
            // is shifted by half its width in its direction.
            int heroesPositionIndex = 0;
            Vector3 characterBoundsSize;

            float teamHeroPositionX = 0;
            float leaderHeroPositionX = 0;

            float teamHeroesDistance = this.homeScreenHeroesPanningSettings.GapBetweenHeroes;

            float maximumHeroHeight = 0;

            // ### Instantiate leader ###
            if (teamList.Count > heroesPositionIndex)
            {
                // Calculate positions for Leaders. Current heroPositionX is always the left bound of the hero transform.
                Vector3 originalHeroesPosition = this.heroesPositions[heroesPositionIndex].transform.localPosition;

                // The leader is placed by leaderHeroId rather than teamList[0], and offset 0 keeps
                // it centred on its anchor.
                characterBoundsSize = this.InstantiateHeroToIndexedPositionWithOffset(leaderHeroId, heroesPositionIndex, originalHeroesPosition.x, 0);
                maximumHeroHeight = Mathf.Max(maximumHeroHeight, characterBoundsSize.y);

                // Both edges step out from the leader by half its width plus the gap. Example:
                // leader at 0, width 1, gap 0.5 gives a left edge of -1 and a right edge of 1.
                leaderHeroPositionX = originalHeroesPosition.x - (characterBoundsSize.x / 2) - teamHeroesDistance;
                teamHeroPositionX = originalHeroesPosition.x + (characterBoundsSize.x / 2) + teamHeroesDistance;
                heroesPositionIndex++;
            }

            // ### Instantiate first Team Hero ###
            if (teamList.Count > heroesPositionIndex)
            {
                // Instantiate outside the center position
                characterBoundsSize = this.InstantiateHeroToIndexedPositionWithOffset(teamList[1].Id, heroesPositionIndex, teamHeroPositionX, 1);
                maximumHeroHeight = Mathf.Max(maximumHeroHeight, characterBoundsSize.y);
                heroesPositionIndex++;
            }

            // ### Instantiate other Team Heroes ###
            for (int i = heroesPositionIndex; i < teamList.Count; i++)
            {
                // Instantiate on the left side
                characterBoundsSize = this.InstantiateHeroToIndexedPositionWithOffset(teamList[i].Id, heroesPositionIndex, leaderHeroPositionX, -1);
                maximumHeroHeight = Mathf.Max(maximumHeroHeight, characterBoundsSize.y);
                // The left edge moves by the full width plus the gap, so the next hero sits one
                // gap beyond this one.
                leaderHeroPositionX -= (characterBoundsSize.x + teamHeroesDistance);
                heroesPositionIndex++;
            }

            maxHeight = maximumHeroHeight;
            // The slot count equals teamList.Count, or 0 for an empty team; UpdateHeroesModels
            // uses it both for later cleanup and for the pan limits.
            return heroesPositionIndex;
        }

        /// <summary>
        /// Instantiates a hero to indexed position, with direction for a dynamic offset.
        /// </summary>
        /// <returns>The bounds size.</returns>
        /// <param name="heroId">Hero identifier.</param>
        /// <param name="positionIndex">Position index.</param>
        /// <param name="heroPositionX">Hero position in X axis.</param>
        /// <param name="direction">Direction(Left: -1 or Right: 1) to be applied to the model position.</param>
        private Vector3 InstantiateHeroToIndexedPositionWithOffset(long heroId, int positionIndex, float heroPositionX, float direction)
        {
            HeroConfigurationService heroConfigurationService = ServiceRegistry.Get<HeroConfigurationService>();
            HeroConfigurationVO heroConfigurationVO = heroConfigurationService.GetCurrentPlayerHeroConfiguration(heroId);

            AsyncHeroModel heroModel = this.InstantiateHero(heroId);
            this.heroModels[positionIndex] = heroModel;

            // Width and height come from configuration, not the model, so layout works before the
            // asynchronous asset has loaded.
            RVector3 characterBoundsSize = heroConfigurationVO.Externals.BoundsSize;
            // Centres the hero half its width away from the given edge: direction -1 places it
            // left of the edge, 1 right, 0 on it.
            float heroOffSetX = heroPositionX + (direction * characterBoundsSize.x / 2);

            this.AddHeroToPosition(positionIndex, heroOffSetX, heroModel.gameObject);

            return characterBoundsSize.ToVector3();
        }

        /// <summary>
        /// Adds the hero to indexed position.
        /// </summary>
        /// <param name="positionIndex">Position index.</param>
        /// <param name="heroPositionX">Hero position x.</param>
        /// <param name="currentCharacter">Current AsyncHeroModel Game object.</param>
        private void AddHeroToPosition(int positionIndex, float heroPositionX, GameObject currentCharacter)
        {
            Vector3 originalHeroesPosition = this.heroesPositions[positionIndex].transform.localPosition;
            // The model is zeroed before being parented with worldPositionStays false, so it sits
            // exactly on the anchor, whose x was rewritten just before.
            currentCharacter.transform.position = new Vector3(0, 0, 0);
            originalHeroesPosition = new Vector3(heroPositionX, originalHeroesPosition.y, originalHeroesPosition.z);
            this.heroesPositions[positionIndex].localPosition = originalHeroesPosition;

            currentCharacter.transform.SetParent(this.heroesPositions[positionIndex], false);
        }

        /// <summary>
        /// Instantiates the hero.
        /// </summary>
        /// <param name="heroId">Hero identifier.</param>
        /// <returns>New AsyncHeroModel.</returns>
        private AsyncHeroModel InstantiateHero(long heroId)
        {
            // Create AsyncHeroModel
            GameObject modelGameObject = new GameObject("HeroModel_" + heroId);
            AsyncHeroModel newHeroModel = modelGameObject.AddComponent<AsyncHeroModel>();

            // Load Asset
            HeroVO heroVO = ServiceRegistry.Get<HeroService>().GetCurrentPlayerHero(heroId);
            // Loading is asynchronous; the model object exists immediately and fills in later.
            newHeroModel.StartLoad(heroVO.ConfigId);

            return newHeroModel;
        }

        /// <summary>
        /// A LateUpdate() method is a callback invoked once per frame.
        /// </summary>
        private void LateUpdate()
        {
            switch (this.currentCameraPanMode)
            {
                case CameraPanMode.OnIdle:
                    // Once PanningBackDelay has passed since the last drag ended, the camera eases
                    // back to the default pose by at most FeedbackCoefficient units per frame. The
                    // rate depends on frame rate.
                    float timePassedSinceLastPan = Time.timeSinceLevelLoad - this.panningFinishedTimestamp;
                    if (timePassedSinceLastPan > this.homeScreenHeroesPanningSettings.PanningBackDelay)
                    {
                        this.heroesCamera.transform.localPosition = Vector3.MoveTowards(this.heroesCamera.transform.localPosition, this.defaultCameraPosition, this.homeScreenHeroesPanningSettings.FeedbackCoefficient);
                    }

                    break;

                case CameraPanMode.OnDrag:
                    float cameraPosition = this.UpdatePanPosition();
                    // The start point is pulled toward the finger by the amount just moved, so a
                    // held but motionless finger slowly stops panning instead of scrolling
                    // forever.
                    this.startDragPosition -= (cameraPosition * this.homeScreenHeroesPanningSettings.PanningCoefficient);
                    break;

                case CameraPanMode.OnInertia:
                    this.UpdatePanPosition();
                    // dragTime doubles as the lerp factor, so the decay strengthens as time
                    // passes. Inertia ends after 0.5 s.
                    this.dragVelocity = Mathf.Lerp(this.dragVelocity, 0f, this.dragTime);
                    this.dragTime += Time.smoothDeltaTime;
                    if (this.dragTime >= 0.5f)
                    {
                        this.currentCameraPanMode = CameraPanMode.OnIdle;
                    }

                    break;
            }

            // Clamping runs after every mode, including the idle drift, so the camera x never
            // leaves the computed limits.
            this.ClampCameraPanningPosition(this.heroesCamera.transform);
        }

        /// <summary>
        /// Updates the pan position.
        /// </summary>
        /// <returns>Returns the last velocity vector.</returns>
        private float UpdatePanPosition()
        {
            // Dividing by Screen.width makes the speed independent of resolution. Example: a 540
            // px drag on a 1080 px screen gives -50; dragging right moves the camera left.
            this.dragVelocity = ((this.startDragPosition - this.currentDragPosition) / Screen.width) * 100;

            float dragDelta = this.dragVelocity * Time.smoothDeltaTime * this.homeScreenHeroesPanningSettings.CameraPanSpeed;

            Vector3 newCameraPosition = this.heroesCamera.transform.localPosition + new Vector3(dragDelta, 0, 0);
            // SmoothDamp with a 0.3 s smoothing time keeps dampVelocity across frames; it is reset
            // when a new drag begins.
            this.heroesCamera.transform.localPosition = Vector3.SmoothDamp(this.heroesCamera.transform.localPosition, newCameraPosition, ref this.dampVelocity, 0.3f);

            return dragDelta;
        }

        /// <summary>
        /// Called when [camera pan].
        /// </summary>
        /// <param name="dragPosition">Drag position.</param>
        private void OnCameraPan(Vector2 dragPosition)
        {
            this.currentDragPosition = dragPosition.x;
        }

        /// <summary>
        /// Called when [camera begin pan].
        /// </summary>
        /// <param name="startDragPosition">Start drag position.</param>
        private void OnCameraBeginPan(Vector2 startDragPosition)
        {
            this.dragVelocity = 0f;
            this.dragTime = 0f;
            this.dampVelocity = Vector3.zero;
            this.startDragPosition = startDragPosition.x;
            this.currentDragPosition = startDragPosition.x;
            this.currentCameraPanMode = CameraPanMode.OnDrag;
        }

        /// <summary>
        /// Called when [camera end pan].
        /// </summary>
        /// <param name="endDragPosition">End drag position.</param>
        private void OnCameraEndPan(Vector2 endDragPosition)
        {
            // Each drag end restarts the idle delay and triggers a tap test at the release point,
            // so a short drag on a credits point also activates it.
            this.panningFinishedTimestamp = Time.timeSinceLevelLoad;
            this.currentCameraPanMode = CameraPanMode.OnInertia;

            RaycastHit hit;
            Physics.Raycast(this.heroesCamera.ScreenPointToRay(endDragPosition), out hit);

            if (hit.collider != null)
            {
                CreditsTapPoint creditsTapPoint = hit.collider.GetComponent<CreditsTapPoint>();
                if (creditsTapPoint != null)
                {
                    creditsTapPoint.OnPointerClick();
                }
            }
        }

        /// <summary>
        /// Clamps the camera panning position.
        /// </summary>
        /// <param name="cameraTransform">Camera transform to be checked.</param>
        private void ClampCameraPanningPosition(Transform cameraTransform)
        {
            if (cameraTransform.localPosition.x < this.minCameraPanningPosition)
            {
                this.UpdateTransformX(cameraTransform, this.minCameraPanningPosition);
            }
            else if (cameraTransform.localPosition.x > this.maxCameraPanningPosition)
            {
                this.UpdateTransformX(cameraTransform, this.maxCameraPanningPosition);
            }
        }

        /// <summary>
        /// Updates the transform's X position to the edge of the owner Transform.
        /// </summary>
        /// <param name="cameraTransform">Camera transform.</param>
        /// <param name="xPosition">The new X position.</param>
        private void UpdateTransformX(Transform cameraTransform, float xPosition)
        {
            cameraTransform.localPosition = new Vector3(xPosition, cameraTransform.localPosition.y, cameraTransform.localPosition.z);
        }
    }
}
