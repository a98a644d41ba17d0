/*
 * Drives the cinematic camera along a spline during battle and places the strategic camera for the
 * current location. On OnCameraStart it builds a focus point weighted between the two teams and
 * takes the spline, focus lerper and path transform from the scene's PathsConfiguration. It also
 * positions the strategic camera and works out a zoom offset from the turn owner's depth. In each
 * frame of the Battle phase, Update moves the focus point and eases the spline's target time
 * toward a random point that is re-chosen every Timer seconds. It also pushes the path transform
 * out along a fixed side direction.
 */
using ElroRia.RiftWorlds.Assets.Tools.RWCam.Scripts;
using ElroRia.RiftWorlds.Assets.Tools.Spline;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.Levels;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using UnityEngine;

namespace ElroRia.RiftWorlds.CoreLoop.Camera
{
    public class CameraSplinePositioner : MonoBehaviour
    {
        /// <summary>
        /// Fraction of the remaining gap to randomPoint that TargetTime closes each frame, scaled
        /// by the inversed time scale.
        /// </summary>
        public float Speed = 0.3f;
        /// <summary>
        /// Time between picks of a new randomPoint, counted in deltaTime scaled by the inversed
        /// time scale.
        /// </summary>
        public float Timer = 10;
        /// <summary>
        /// Weight given to the turn owner's average position; the opponent's average gets the
        /// remainder.
        /// </summary>
        [Range(0f, 1f)]
        public float TeamFocusWeight = 0.7f;

        /// <summary>
        /// Range of distances the path transform is pushed along cameraLookAtDirection, chosen by
        /// the turn owner's depth on the grid.
        /// </summary>
        public float SplineZoomMin = 1f;
        public float SplineZoomMax = 3f;

        private SplinePositioner cameraPath;
        private TransformLerper focusLerper;
        private CameraFocusPosition cameraFocus;

        private Transform cameraPathTransform;
        private ITimeScaleProvider timeScaleProvider;
        private float randomPoint;
        private float currentTimer;

        private static readonly Vector3 strategicCameraLocalOffset = new Vector3(0f, 13.13f, -17.10245f);

        public float splineZoomLerpResult;
        private Vector3 originalPathPos;
        private Vector3 cameraLookAtDirection;

        private void Start()
        {
            timeScaleProvider = ExternalDependenciesRegistry.Get<ITimeScaleProvider>();
        }

        public void OnEnable()
        {
            CameraMediator.OnCameraStart += OnBattleStart;
        }

        public void OnDisable()
        {
            CameraMediator.OnCameraStart -= OnBattleStart;
        }

        private void OnBattleStart()
        {
            randomPoint = UnityEngine.Random.Range(0.5f, 0.9f);
            currentTimer = 0;

            // The focus point has to exist before the spline setup, which aims the cinematic
            // camera at it. The spline setup is also what assigns focusLerper, so StartTransform
            // is set last.
            SetupFocusTarget();
            SetupCinematicCameraSpline();
            PlaceStrategicCameraRelativeToLocation();
            SetupCameraSplineZoom();

            focusLerper.StartTransform = cameraFocus.transform;
        }

        private void SetupCameraSplineZoom()
        {
            float depthPercent = ServiceRegistry.Get<BattleFieldGridService>().GetDepthPositionPercent(Teams.TurnOwner);
            // Mathf.Lerp clamps the percent to 0..1. With the default range, a depth of 0.5 gives
            // 1 + (3 - 1) * 0.5 = 2.
            splineZoomLerpResult = Mathf.Lerp(SplineZoomMin, SplineZoomMax, depthPercent);
        }

        private void SetupFocusTarget()
        {
            cameraFocus = GetComponentInChildren<CameraFocusPosition>();
            if (cameraFocus == null)
            {
                GameObject go = new GameObject("CameraFocus");
                go.transform.SetParent(transform, false);
                cameraFocus = go.AddComponent<CameraFocusPosition>();
            }

            cameraFocus.transform.position = CalculateFocusPos();
        }

        private void SetupCinematicCameraSpline()
        {
            PathsConfiguration cameraPathData = BattleFieldScene.Current.PathsConfiguration;
            // Initialize runs before any of the getters below read from the configuration.
            cameraPathData.Initialize();

            cameraPath = cameraPathData.GetCameraPath();
            focusLerper = cameraPathData.GetCameraFocus();
            cameraPathTransform = cameraPathData.GetCameraPathTransform();

            cameraPath.follow = true;
            cameraPath.Reset();

            CameraGameObjectProvider.Instance.GetCamera(CameraSet.Strategic).CameraComposer.targets.Set(cameraFocus.transform);
            var cinematicCamera = CameraGameObjectProvider.Instance.CinematicCamera;
            // Each camera is executed once here, so it starts aimed at the focus and attached to
            // its random position instead of catching up on the next frame.
            cinematicCamera.Camera.transform.LookAt(cameraFocus.transform.position);
            cinematicCamera.CameraComposer.SnapRotation();
            cinematicCamera.CameraComposer.Execute(Time.deltaTime);

            var cameraTransposer = CameraGameObjectProvider.Instance.CinematicCamera.CameraTransposer;
            cameraTransposer.offset = Vector3.zero;
            cameraTransposer.attachedTo = cameraPathData.GetRandomCameraPosition();
            cameraTransposer.Execute(Time.deltaTime);

            // The path position is saved so Update can recompute the zoom offset from this base
            // each frame. The cross product is horizontal and perpendicular to the battlefield
            // forward; a forward of +Z gives -X.
            originalPathPos = cameraPathTransform.position;
            cameraLookAtDirection = Vector3.Cross(BattleFieldScene.Current.PathsConfiguration.GetBattleFieldForward(), Vector3.up);
        }

        private void PlaceStrategicCameraRelativeToLocation()
        {
            // The local offset is turned by the location's yaw around the paths origin, with the
            // height fixed. At 0 degrees the camera sits at (0, 13.13, -17.10) from the origin; at
            // 90 degrees it sits at (-17.10, 13.13, 0).
            float angleInRadians = BattleFieldScene.Current.GetCurrentLocationRotation().eulerAngles.y * Mathf.Deg2Rad;
            float sinOfAngle = Mathf.Sin(angleInRadians);
            float cosOfAngle = Mathf.Cos(angleInRadians);

            float offsetX = strategicCameraLocalOffset.x;
            float offsetZ = strategicCameraLocalOffset.z;

            CameraGameObjectProvider.Instance.StrategicCamera.transform.position = BattleFieldScene.Current.PathsConfiguration.transform.position + new Vector3(
                cosOfAngle * offsetX + sinOfAngle * offsetZ,
                strategicCameraLocalOffset.y,
                sinOfAngle * offsetX + cosOfAngle * offsetZ);
        }

        private Vector3 CalculateFocusPos()
        {
            RVector3 averageTargetPosA = ServiceRegistry.Get<CameraTargetingService>().GetAveragePosOfTargets(Teams.TurnOwner);
            RVector3 averageTargetPosB = ServiceRegistry.Get<CameraTargetingService>().GetAveragePosOfTargets(Teams.Opponent);
            // With the default weight of 0.7, a turn owner average of (10, 0, 0) and an opponent
            // average of (0, 0, 0) put the focus at (7, 0, 0).
            RVector3 cameraFocusPos = averageTargetPosA * TeamFocusWeight + averageTargetPosB * (1f - TeamFocusWeight);

            return cameraFocusPos.ToVector3();
        }

        private void Update()
        {
            // Nothing moves until OnBattleStart has set cameraPath, and only while the battle
            // model is in the Battle phase.
            if (cameraPath == null || ModelRegistry.Get<BattleModel>().Phase != RiftWorldsClient.Battle.Helpers.BattlePhases.Battle)
            {
                return;
            }

            currentTimer += Time.deltaTime * timeScaleProvider.GetInversedTimeScale();

            if (currentTimer >= Timer)
            {
                // The new target lies on the other side of the spline, at least 0.2 away. From
                // TargetTime 0.3 it is picked in 0.5 to 1; from 0.7 it is picked in 0 to 0.5.
                randomPoint = cameraPath.TargetTime < 0.5f ? UnityEngine.Random.Range(cameraPath.TargetTime + 0.2f, 1f) : UnityEngine.Random.Range(0f, cameraPath.TargetTime - 0.2f);
                currentTimer = 0f;
            }

            cameraFocus.transform.position = CalculateFocusPos();

            cameraPath.TargetTime = Mathf.Lerp(cameraPath.TargetTime, randomPoint, Speed * timeScaleProvider.GetInversedTimeScale());
            // The position is rebuilt from originalPathPos each frame, so the offset stays at
            // splineZoomLerpResult instead of adding up.
            cameraPathTransform.position = originalPathPos + cameraLookAtDirection * splineZoomLerpResult;
        }
    }
}
