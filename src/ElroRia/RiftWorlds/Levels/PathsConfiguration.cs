/*
 * Finds a location's camera paths, focus object, camera rolling curve and walk path among its
 * named children and hands them to the camera system. Initialize runs only once: it activates the
 * object, looks up the children and gives the rolling curve to the cinematic camera's composer.
 * GetRandomCameraPosition and GetCameraPath call Initialize themselves, but GetCameraFocus,
 * GetCameraPathTransform and GetBattleFieldForward do not. Those three depend on an earlier call
 * to Initialize, and without one their fields are still null.
 */
using ElroRia.RiftWorlds.Assets.Tools.RWCam.Scripts;
using ElroRia.RiftWorlds.Assets.Tools.Spline;
using ElroRia.RiftWorlds.CoreLoop.Camera;
using ElroRia.RiftWorlds.CoreLoop.Camera.CameraStates;
using UnityEngine;

namespace ElroRia.RiftWorlds.Levels
{
    public class PathsConfiguration : MonoBehaviour
    {
        private Transform cameraPaths;
        private TransformLerper focusObject;
        private SplineAnimationCurve cameraRollingCurve;
        private SplineComponent walkPath;

        private bool initialized;

        private void InitializeChildComponents()
        {
            // FindChild returns null when no child has this name, which leaves the matching field
            // null.
            cameraPaths = transform.FindChild("CameraPaths");

            Transform focusObjectTransform = transform.FindChild("FocusObject");
            if (focusObjectTransform != null)
            {
                focusObject = focusObjectTransform.GetComponent<TransformLerper>();
            }

            Transform cameraRollingCurveTransform = transform.FindChild("CameraRollingCurve");
            if (cameraRollingCurveTransform != null)
            {
                cameraRollingCurve = cameraRollingCurveTransform.GetComponent<SplineAnimationCurve>();
            }

            Transform walkPathTransform = transform.FindChild("WalkPath");
            if (walkPathTransform != null)
            {
                walkPath = walkPathTransform.GetComponent<SplineComponent>();
            }
        }

        public void Initialize()
        {
            if (initialized)
            {
                return;
            }

            // The flag is set before the work below, so any later call returns at once.
            initialized = true;
            // The object is activated here, so it can stay inactive in the scene until it is first
            // used.
            this.gameObject.SetActive(true);

            this.InitializeChildComponents();

            CameraGameObjectProvider.Instance.CinematicCamera.CameraComposer.CameraRollingCurve = cameraRollingCurve;
        }

        public Transform GetRandomCameraPosition()
        {
            Initialize();
            SplinePositioner[] points = cameraPaths.GetComponentsInChildren<SplinePositioner>();
            // Integer Random.Range excludes its upper bound, so any index from 0 to Length-1 can
            // be picked; with no positioners, Length is 0 and the indexing throws.
            return points[UnityEngine.Random.Range(0, points.Length)].transform;
        }

        public SplinePositioner GetCameraPath()
        {
            Initialize();
            // Returns the first SplinePositioner found under cameraPaths, or null if there is
            // none.
            return cameraPaths.GetComponentInChildren<SplinePositioner>();
        }

        public TransformLerper GetCameraFocus()
        {
            return focusObject;
        }

        public Transform GetCameraPathTransform()
        {
            return cameraPaths.transform;
        }

        public Vector3 GetBattleFieldForward()
        {
            // Takes the direction from the path's point at 0 to its point at 1 and ignores the
            // curve between them; points (0,0,0) and (0,0,10) give (0,0,1).
            Vector3 walkPathStart = walkPath.GetPoint(0f);
            Vector3 walkPathEnd = walkPath.GetPoint(1f);
            return (walkPathEnd - walkPathStart).normalized;
        }
    }
}
