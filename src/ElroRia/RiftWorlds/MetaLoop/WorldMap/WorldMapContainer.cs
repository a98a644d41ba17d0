/*
 * Lets the player drag a map camera horizontally, with a short coast after release, and moves the
 * camera to islands when zooming. Setup must run first: it caches the camera and its start
 * position, derives horizontal limits from a "Bounds" box collider narrowed by the camera's view,
 * and collects the child WorldIsland components. Each LateUpdate follows a pan-mode state machine
 * that moves the camera while dragging or coasting, then clamps it to the limits. ZoomToWorld
 * switches to NoPan so panning stops during the zoom, and ZoomToFullMap returns to idle only when
 * its move completes. The register calls forward to every island.
 */
using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Audio;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.MetaLoop.WorldMap.Islands;
using ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.UI;
using ElroRia.RiftWorlds.Assets.Scripts.GeneralUtilities;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.WorldMap
{
    public partial class WorldMapContainer : BaseUI, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        /// <summary>
        /// NoPan skips LateUpdate entirely, clamp included; OnIdle only clamps; OnDrag pans from
        /// the pointer offset; OnInertia keeps panning until a fixed time has passed.
        /// </summary>
        private enum CameraPanMode
        {
            NoPan,
            OnIdle,
            OnDrag,
            OnInertia,
        }

        CameraPanMode currentCameraPanMode = CameraPanMode.OnIdle;
        Vector3 dampVelocity = Vector3.zero;

        /// <summary>
        /// Depth used for the viewport point in ZoomToWorld.
        /// </summary>
        private const float cameraZoomDistance = 130f;

        /// <summary>
        /// Applied twice in UpdatePanPosition, so the per-frame drift scales with its square.
        /// </summary>
        private const float panningSpeed = 100f;

        #region Drag Variables

        private float dragVelocity;
        private float dragTime;

        /// <summary>
        /// Both drag positions are screen x in pixels.
        /// </summary>
        private float startDragPosition;
        private float currentDragPosition;

        #endregion

        /// <summary>
        /// RegisterView adds the delegate value held at that moment to each island, so it must be
        /// assigned before RegisterView.
        /// </summary>
        public GenericAction<GameModeTypes, Worlds> OnWorldSelectPressed;

        private List<WorldIsland> islands;

        /// <summary>
        /// Position that ResetCamera and ZoomToFullMap return to; SetFocusWorld changes only its x.
        /// </summary>
        private Vector3 origCameraPosition;
        /// <summary>
        /// x holds the lowest and y the highest allowed camera x.
        /// </summary>
        private Vector2 cameraXBounds;
        private Camera worldMapCamera;

        /// <summary>
        /// Cleared by SetWorldmapEnabled(false); the drag handlers then drop back to idle instead
        /// of panning.
        /// </summary>
        private bool isEnabled;

        public void Setup()
        {
            currentCameraPanMode = CameraPanMode.OnIdle;
            isEnabled = true;

            worldMapCamera = GetUIComponent<Camera>("MapCamera");
            origCameraPosition = worldMapCamera.transform.position;

            islands = new List<WorldIsland>();

            GameObject boundsGameObject = GetGameObject("Bounds");
            BoxCollider boundsCollider = boundsGameObject.GetComponent<BoxCollider>();
            Bounds bounds = boundsCollider.bounds;

            var z = worldMapCamera.transform.position.z;
			// For example, a 60 degree field of view and z = -100 give |1.732 * -100| = 173.2, so
			// bounds from -500 to 500 leave the camera between -326.8 and 326.8.
			var expandFactor = Mathf.Abs(Mathf.Tan(Mathf.Deg2Rad * worldMapCamera.fieldOfView) * z);
	        
			cameraXBounds = new Vector2(bounds.min.x + expandFactor, bounds.max.x - expandFactor);

            // This overload fills the list with active children only.
            GetComponentsInChildren(islands);
        }

        /// <summary>
        /// Returns the island matching both mode and world; if no island has that world, it returns
        /// the last island in list order with that mode, and null if none has the mode.
        /// </summary>
        private WorldIsland FindIsland(GameModeTypes gameMode, Worlds worldToFocus)
        {
            WorldIsland firstIsland = null;
            for (int index = 0; index < islands.Count; index++)
            {
                WorldIsland island = islands[index];
                if (island.GameMode == gameMode)
                {
                    firstIsland = island;
                    if (island.World == worldToFocus)
                    {
                        return island;
                    }
                }
            }


            return firstIsland;
        }

        public void SetFocusWorld(GameModeTypes gameMode, Worlds worldToFocus)
        {
            // NO_WORLD is treated as WORLD_1 for focusing.
            if (worldToFocus == Worlds.NO_WORLD)
            {
                worldToFocus = Worlds.WORLD_1;
            }

            WorldIsland island = FindIsland(gameMode, worldToFocus);
            if (island != null)
            {
                float xPosition = island.transform.position.x;

                // The camera itself does not move here; it goes to this clamped x on the next
                // ResetCamera or ZoomToFullMap.
                origCameraPosition.x = Mathf.Clamp(xPosition, cameraXBounds.x, cameraXBounds.y);
            }
        }

        public void InitializeViewFromCore()
        {
            for (int index = 0; index < islands.Count; index++)
            {
                WorldIsland island = islands[index];
                island.InitializeViewFromCore();
            }
        }

        public void ResetCamera()
        {
            worldMapCamera.transform.localPosition = origCameraPosition;
        }

        public void RegisterCore()
        {
            for (int index = 0; index < islands.Count; index++)
            {
                WorldIsland island = islands[index];
                island.RegisterCore();
            }
        }

        public void UnRegisterCore()
        {
            for (int index = 0; index < islands.Count; index++)
            {
                WorldIsland island = islands[index];
                island.UnRegisterCore();
            }
        }

        public void RegisterView()
        {
            for (int index = 0; index < islands.Count; index++)
            {
                WorldIsland island = islands[index];
                island.OnWorldPressed += OnWorldSelectPressed;
            }
        }

        public void UnRegisterView()
        {
            for (int index = 0; index < islands.Count; ++index)
            {
                WorldIsland island = islands[index];
                // Assigning null clears every handler on the island, including any not added by
                // RegisterView.
                island.OnWorldPressed = null;
            }
        }


        public void SetWorldmapEnabled(bool isEnabled)
        {
            for (int index = 0; index < islands.Count; index++)
            {
                WorldIsland island = islands[index];
                island.SetWorldEnabled(isEnabled);
            }

            // The parameter shadows the field, hence the explicit this.
            this.isEnabled = isEnabled;
        }

        public void ZoomToWorld(RectTransform uiTarget, GameModeTypes gameMode, Worlds world, GenericAction onComplete)
        {
            // Set first so LateUpdate neither pans nor clamps while the camera moves toward the
            // island.
            currentCameraPanMode = CameraPanMode.NoPan;

            // The game mode must have at least one island, since the result is used without a null
            // check.
            WorldIsland island = FindIsland(gameMode, world);

            Rect screenRect = uiTarget.BoundsOnScreen();
            // The UI target's center as a viewport fraction, at depth cameraZoomDistance.
            Vector3 center = new Vector3(screenRect.center.x / Screen.width, screenRect.center.y / Screen.height, cameraZoomDistance);

            Vector3 worldLocation = worldMapCamera.ViewportToWorldPoint(center);

            Vector3 distanceToWorldCenter = worldMapCamera.transform.position - worldLocation;

            Vector3 targetWorldPosition = island.transform.position;
            // Adding the camera-to-point offset to the island means that, after the move, the
            // island sits where the UI target's center appears on screen.
            targetWorldPosition += distanceToWorldCenter;

            DoCameraMove(targetWorldPosition, onComplete);

            UIAudioManager.Instance.PlaySound(UISounds.WorldMapZoomIn);

            // Also moves the stored return position, so zooming out lands at this island's x.
            SetFocusWorld(gameMode, world);
        }

        public void ZoomToFullMap(GenericAction onComplete)
        {
            // Panning stays off until this completion callback runs.
            DoCameraMove(origCameraPosition, () =>
            {
                currentCameraPanMode = CameraPanMode.OnIdle;
                onComplete();
            });

            UIAudioManager.Instance.PlaySound(UISounds.WorldMapZoomOut);
        }


        public void OnDrag(PointerEventData eventData)
        {
            // OnBeginDrag has no such check, so while disabled it still enters OnDrag mode, and
            // the first drag event drops back to idle.
            if (!isEnabled || !GetUIComponent<Graphic>().raycastTarget)
            {
                currentCameraPanMode = CameraPanMode.OnIdle;
                return;
            }

            currentDragPosition = eventData.position.x;
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            dragVelocity = 0;
            dragTime = 0;
            // Stale SmoothDamp velocity from an earlier pan would otherwise carry into the new
            // drag.
            dampVelocity = Vector3.zero;

            startDragPosition = eventData.position.x;
            currentCameraPanMode = CameraPanMode.OnDrag;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (!isEnabled || !GetUIComponent<Graphic>().raycastTarget)
            {
                currentCameraPanMode = CameraPanMode.OnIdle;
                return;
            }

            // The coast reuses the last start and current positions to keep moving.
            currentCameraPanMode = CameraPanMode.OnInertia;
        }

        private void LateUpdate()
        {
            if (currentCameraPanMode == CameraPanMode.NoPan)
                return;

            switch (currentCameraPanMode)
            {
                case CameraPanMode.OnIdle:
                    break;
                case CameraPanMode.OnDrag:
                    float otherDrift = UpdatePanPosition();
                    // Example: start 500, current 400, width 1000 gives velocity 10 and, at 0.016
                    // s, drift 16; start becomes 484, so a pointer held still lets the pan ease to
                    // a stop.
                    startDragPosition -= otherDrift;
                    break;
                case CameraPanMode.OnInertia:
                    UpdatePanPosition();
                    dragVelocity = Mathf.Lerp(dragVelocity, 0, dragTime);
                    dragTime += Time.smoothDeltaTime;
                    // The coast ends once about 0.4 s of smoothed frame time has added up.
                    if (dragTime >= 0.4f)
                    {
                        currentCameraPanMode = CameraPanMode.OnIdle;
                    }
                    break;
            }


            // Runs for every mode except NoPan, idle included.
            ClampCamera();
        }

        private float UpdatePanPosition()
        {
            // Velocity is the dragged fraction of screen width; dragging left makes it positive
            // and moves the camera toward larger x.
            dragVelocity = (startDragPosition - currentDragPosition)/Screen.width*panningSpeed;

            var drift = dragVelocity*Time.smoothDeltaTime*panningSpeed;

            Vector3 targetPosition = worldMapCamera.transform.localPosition + new Vector3(drift, 0, 0);
            // SmoothDamp with a 0.3 s smooth time; dampVelocity carries over between frames.
            worldMapCamera.transform.localPosition = Vector3.SmoothDamp(worldMapCamera.transform.localPosition, targetPosition, ref dampVelocity, 0.3f);
            // Returns the requested drift, not the distance the camera actually moved.
            return drift;
        }

        private void ClampCamera()
        {
            Vector3 position = worldMapCamera.transform.localPosition;

            if (worldMapCamera.transform.localPosition.x <= cameraXBounds.x)
            {
                position.x = cameraXBounds.x;
                worldMapCamera.transform.localPosition = position;
            }
            else if (worldMapCamera.transform.localPosition.x > cameraXBounds.y)
            {
                position.x = cameraXBounds.y;
                worldMapCamera.transform.localPosition = position;
            }
        }
    }
}
