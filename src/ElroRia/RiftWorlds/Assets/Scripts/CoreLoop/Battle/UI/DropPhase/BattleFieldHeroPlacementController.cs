/*
 * Turns hero-bar drags and battlefield touches into public GenericAction callbacks. Register
 * subscribes to the DropHeroScroller and TouchEventDispatcher events, and UnRegister removes them;
 * OnDisable also calls UnRegister, so enabling the component again needs another Register. A
 * single isDragging flag is shared by scroller drags and free swipes, so only one gesture runs at
 * a time. While a gesture runs, a textured VectorLine is drawn from startDragPosition to the
 * pointer. When a scroller drag ends, raycasts decide whether the hero went back onto the bar
 * (cancel) or onto the field (OnHeroDragEnd).
 */
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vectrosity;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase
{
	public class BattleFieldHeroPlacementController : MonoBehaviour
    {
		/// <summary>
		/// Outgoing callbacks, each fired through GenericEventHandlerHelper.Fire with positions
		/// converted to RVector2.
		/// </summary>
		public GenericAction<long> OnHeroSelected;

		public GenericAction<RVector2, long> OnHeroDragBegin;
		public GenericAction<RVector2, long> OnHeroDragUpdate;
		public GenericAction<RVector2, long> OnHeroDragEnd;
		public GenericAction<RVector2> OnUserTap;
		public GenericAction<RVector2> OnUserSwipeStart;
		public GenericAction<RVector2> OnUserSwipeEnd;
		public GenericAction<RVector2> OnUserDrag;

		public GenericAction<RVector2> OnUserTouchDown;
		public GenericAction<RVector2> OnUserTouchUp;

		public GenericAction OnHeroDragCancel;

        /// <summary>
        /// Fixed end of the drag line, set both on scroller drag begin and on every touch down.
        /// </summary>
        private Vector2 startDragPosition;
        private VectorLine dragAndDropLine;

        #region Inspector

        [SerializeField]
        private TouchEventDispatcher touchEventDispatcher;

        [SerializeField]
        private DropHeroScroller scroller;

		[SerializeField]
		private Image backgroundImage;

        #endregion

        #region Public

        /// <summary>
        /// Subscribes every handler once; calling it twice without UnRegister would make each
        /// handler fire twice.
        /// </summary>
        public void Register()
        {
            scroller.Register();
            scroller.HeroSelected += Scroller_HeroSelected;

            scroller.StartDrag += OnScrollerDragBegin;
            scroller.UpdateDrag += OnScrollerDragUpdate;
            scroller.EndDrag += OnScrollerDragEnd;

            touchEventDispatcher.BeginDragAction += OnSwipeStart;
            touchEventDispatcher.EndDragAction += OnSwipeEnd;
            touchEventDispatcher.DragAction += OnDrag;

            touchEventDispatcher.PointerDownAction += OnTouchDown;
            touchEventDispatcher.PointerUpAction += OnTouchUp;

            touchEventDispatcher.ClickAction += OnTap;
        }

        public void UnRegister()
        {
            scroller.UnRegister();
            scroller.HeroSelected -= Scroller_HeroSelected;
            
            scroller.StartDrag -= OnScrollerDragBegin;
            scroller.UpdateDrag -= OnScrollerDragUpdate;
            scroller.EndDrag -= OnScrollerDragEnd;

            touchEventDispatcher.BeginDragAction -= OnSwipeStart;
            touchEventDispatcher.EndDragAction -= OnSwipeEnd;
            touchEventDispatcher.DragAction -= OnDrag;

            touchEventDispatcher.PointerDownAction -= OnTouchDown;
            touchEventDispatcher.PointerUpAction -= OnTouchUp;

            touchEventDispatcher.ClickAction -= OnTap;
        }

        public void Initialize()
        {
            scroller.Reset();
        }

        /// <summary>
        /// Plays the select sound before forwarding the hero id.
        /// </summary>
        private void Scroller_HeroSelected(long heroId)
        {
            UIAudioManager.Instance.PlaySound(ElroRia.RiftWorlds.Audio.UISounds.Select);
            GenericEventHandlerHelper.Fire(OnHeroSelected, heroId);
        }
        
        /// <summary>
        /// Builds the line once with an empty point list, the drop indicator texture and width 30.
        /// ShowDragLine only refills its points afterwards.
        /// </summary>
        private void Awake()
        {
            dragAndDropLine = new VectorLine("DragAndDropLine", new System.Collections.Generic.List<Vector2>(),
                ResourceManager.Get<Texture>("Textures/CoreLoop/dropIndicator"), 30);
            dragAndDropLine.textureScale = 1;
        }

        /// <summary>
        /// Rebuilds the two points each call, pointer first and start second, then redraws.
        /// </summary>
        private void ShowDragLine(Vector2 startPosition, Vector2 screenPoint)
        {
            dragAndDropLine.active = true;
            dragAndDropLine.points2.Clear();
            dragAndDropLine.points2.Add(screenPoint);
            dragAndDropLine.points2.Add(startPosition);
            dragAndDropLine.Draw();
        }

        private void ClearDragLine()
        {
            dragAndDropLine.active = false;
            dragAndDropLine.points2.Clear();
        }

        /// <summary>
        /// Builds a fresh PointerEventData at the position and collects hits from every raycaster
        /// of the current EventSystem, front-most first.
        /// </summary>
        private System.Collections.Generic.List<RaycastResult> Raycast(Vector2 position)
        {
            var currentRaycast = EventSystem.current;
            var pointerData = new PointerEventData(currentRaycast);
            pointerData.position = position;

            var results = new System.Collections.Generic.List<RaycastResult>();
            currentRaycast.RaycastAll(pointerData, results);
            return results;
        }

        /// <summary>
        /// True only if the hit at exactly the given index is the target; fewer hits than depth + 1
        /// give false.
        /// </summary>
        private bool RaycastIsAtDepth(Vector2 position, GameObject target, int depth)
        {
            var results = Raycast(position);
            if (results.Count > depth)
            {
                return results[depth].gameObject == target;
            }
            return false;
        }

        private bool RaycastCollidesWith(Vector2 position, GameObject target)
        {
            var results = Raycast(position);
            for (int ii = 0; ii < results.Count; ii++)
            {
                if (results[ii].gameObject == target)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A hit on the background at any depth counts as not being on the battlefield.
        /// </summary>
        public bool IsPositionInWorld(Vector2 position)
        {
            return !RaycastCollidesWith(position, backgroundImage.gameObject);
        }

        /// <summary>
        /// The background must be the second hit, meaning exactly one object lies above it at that
        /// point.
        /// </summary>
        public bool PositionOnHeroBar(Vector2 position)
        {
            return RaycastIsAtDepth(position, backgroundImage.gameObject, 1);
        }

        /// <summary>
        /// Shared by scroller drags and swipes; each begin handler returns early while it is set.
        /// </summary>
        private bool isDragging = false;

        private void OnScrollerDragBegin(Vector2 start, long heroId)
        {
            if (isDragging) return;

            UIAudioManager.Instance.PlaySound(ElroRia.RiftWorlds.Audio.UISounds.Drag);
            isDragging = true;
            startDragPosition = start;
            GenericEventHandlerHelper.Fire(OnHeroDragBegin, start.ToRVector2(), heroId);
        }

        private void OnScrollerDragUpdate(Vector2 position, long heroId)
        {
            if (!isDragging) return;

            GenericEventHandlerHelper.Fire(OnHeroDragUpdate, position.ToRVector2(), heroId);
            ShowDragLine(startDragPosition, position);
        }

        /// <summary>
        /// Resets the gesture and hides the line without firing any callback.
        /// </summary>
        public void CancelDrag()
        {
            isDragging = false;
            ClearDragLine();
        }

        /// <summary>
        /// Does not set startDragPosition; the line then starts from the last OnTouchDown position.
        /// </summary>
        private void OnSwipeStart(GameObject target, Vector2 position)
        {
            if (isDragging) return;

            isDragging = true;

			GenericEventHandlerHelper.Fire(OnUserSwipeStart, position.ToRVector2());
        }

        private void OnSwipeEnd(GameObject target, Vector2 position)
        {
            if (!isDragging) return;
            
			GenericEventHandlerHelper.Fire(OnUserSwipeEnd, position.ToRVector2());

            isDragging = false;
            ClearDragLine();
        }

        /// <summary>
        /// Same line handling as a scroller drag, but fires OnUserDrag without a hero id.
        /// </summary>
        private void OnDrag(GameObject target, Vector2 position)
        {
            if (!isDragging) return;
            
            GenericEventHandlerHelper.Fire(OnUserDrag, position.ToRVector2());
            ShowDragLine(startDragPosition, position);
        }

        /// <summary>
        /// The flag and line are cleared before the drop target is checked, so both outcomes leave
        /// no active gesture.
        /// </summary>
        private void OnScrollerDragEnd(Vector2 position, long heroId)
        {
            if (!isDragging) return;

            UIAudioManager.Instance.PlaySound(ElroRia.RiftWorlds.Audio.UISounds.Drop);

            ClearDragLine();

            isDragging = false;

            // A drop back on the bar fires OnHeroDragCancel and tells the scroller to cancel. Any
            // other drop fires OnHeroDragEnd with the drop position.
            if (PositionOnHeroBar(position))
            {
                // Dragging hero from hero array to panel, should return hero
                GenericEventHandlerHelper.Fire(OnHeroDragCancel);
                scroller.CancelDrag();
            }
            else
                GenericEventHandlerHelper.Fire(OnHeroDragEnd, position.ToRVector2(), heroId);
        }
        
        private void OnTap(GameObject target, Vector2 position)
        {
        	GenericEventHandlerHelper.Fire(OnUserTap, position.ToRVector2());
        }

        private void OnTouchUp(GameObject target, Vector2 position)
        {
            GenericEventHandlerHelper.Fire(OnUserTouchUp, position.ToRVector2());
        }

        /// <summary>
        /// Records the touch-down position as the start point for a swipe that may follow.
        /// </summary>
        private void OnTouchDown(GameObject target, Vector2 position)
        {
			GenericEventHandlerHelper.Fire(OnUserTouchDown, position.ToRVector2());
            startDragPosition = position;
        }

        #endregion

        #region Lifecycle

        /// <summary>
        /// Hides the line only if it still has a rectTransform, then unsubscribes all handlers.
        /// </summary>
        private void OnDisable()
        {
            if (dragAndDropLine != null && dragAndDropLine.rectTransform != null)
            {
                dragAndDropLine.active = false;
            }
            UnRegister();
        } 

        #endregion
    }
}
