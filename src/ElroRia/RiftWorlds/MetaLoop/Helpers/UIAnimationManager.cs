/*
 * Plays icon "fly to target" effects. A target RectTransform is registered per
 * AnimationTargetType. AnimateWithExplosion spawns pooled icon containers at a start point and
 * scatters them, then moves each to the target while it fades and shrinks; the target shakes as
 * each icon arrives, and each container is recycled when its shrink ends. Every tween and
 * container in flight is tracked, so a new Register first kills those tweens and recycles those
 * containers. The arrival counters are shared across types, so a new animation resets the count of
 * any still running. ScaleSequence is an independent helper that plays a looped chain of scale
 * tweens.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Helpers
{
    using ElroRia.RiftWorlds.Helpers.Pooling;
    using Assets.Scripts.Helpers.Resources.Provider;
    using DG.Tweening;
    using GeneralUtilities.Logging;
    using RiftWorldsClient.Helpers;
    using System.Collections.Generic;
    using Tutorial;
    using UI;
    using UnityEngine;
    using UnityEngine.UI;

    // Singleton!
    public class UIAnimationManager
    {
        private const string PathToAnimationContainer = "Prefabs/MetaLoop/Animations/AnimationContainer";
        /// <summary>
        /// Holds one target per type; registering the same type again replaces the earlier one.
        /// </summary>
        private IDictionary<AnimationTargetType, RectTransform> targets;
        /// <summary>
        /// Set from the amount of the latest AnimateWithExplosion call and compared with
        /// arrivedObjectCount to detect the last arrival.
        /// </summary>
        private int iconsAmountToAnimate;
        private int arrivedObjectCount;
        /// <summary>
        /// The target position is saved at the start of each animation and written back after the
        /// last icon's shake, undoing the shake offsets.
        /// </summary>
        private IDictionary<AnimationTargetType, Vector3> oldPositions = new Dictionary<AnimationTargetType, Vector3>();

        private IList<Tweener> activeTweens;
        private IList<GameObject> animatedGameObjects;

        private static UIAnimationManager instance;

        public UIAnimationManager()
        {
            this.activeTweens = new List<Tweener>();
            this.animatedGameObjects = new List<GameObject>();
            this.targets = new Dictionary<AnimationTargetType, RectTransform>();
        }

        public static UIAnimationManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new UIAnimationManager();
                }

                return instance;
            }
        }

        public void Register(AnimationTargetType type, RectTransform targetRectTransform)
        {
            // Any animation still running is cut off here, so registering during an effect ends it
            // at once.
            this.KillActiveTweeners();
            this.RecycleAnimatedGameObjects();

            this.targets[type] = targetRectTransform;
        }

        public void AnimateWithExplosion(int amount, AnimationTargetType type, Vector3 startPosition, Canvas canvas, GenericAction onAnimationFinished = null)
        {
            // Without a canvas there is no parent for the icons, so nothing is spawned.
            if (canvas == null)
            {
                Log.Warning(LogCategory.UI, 4, "Can't play UI Animation of type :" + type);
                return;
            }

            if (!this.targets.ContainsKey(type))
            {
                Log.Error(LogCategory.UI, 4, "The componant of type :" + type + " Did not register in UIAnimationManager! First register and then Animate!");
                return;
            }

            this.iconsAmountToAnimate = amount;
            this.oldPositions[type] = this.targets[type].position;
            this.arrivedObjectCount = 0;

            for (var i = 0; i < amount; i++)
            {
                // Each icon gets its own random start delay between 0 and 0.3 seconds, used for
                // its fade-in and its scatter move.
                var slotItemSpriteDelay = Random.Range(0, 0.3f);
                var animationContainer = this.SpawnAnimationContainer(canvas.transform);
                this.animatedGameObjects.Add(animationContainer);

                var animatedIcon = this.SetIcon(animationContainer, type);
                this.FadeTo(animatedIcon, 1f, 0.1f, slotItemSpriteDelay);

                // The scatter point lies up to 2 world units from the start in x and y. The icon
                // grows from zero to full scale over 0.2 s and reaches the scatter point 0.6 s
                // after its delay.
                var moveToPosition = startPosition + new Vector3(Random.Range(-2f, 2f), Random.Range(-2f, 2f), 0);
                var itemObjTransform = animationContainer.GetComponent<RectTransform>();
                itemObjTransform.position = startPosition;
                itemObjTransform.localScale = Vector3.zero;
                itemObjTransform.DOScale(Vector3.one, 0.2f);
                
                var moveTweener = itemObjTransform.DOMove(moveToPosition, 0.6f);
                this.activeTweens.Add(moveTweener);

                // In the second phase, a 0.35 s move to the target, a 0.6 s fade-out and a 1 s
                // shrink run together. The shrink's end recycles the container and fires
                // onAnimationFinished, so the callback runs once per icon, amount times in all.
                moveTweener.OnComplete(() =>
                {
                    this.activeTweens.Remove(moveTweener);

                    this.MoveTo(animationContainer, type, 0.35f, 0);
                    this.FadeTo(animatedIcon, 0, 0.6f, 0f);
                    this.ScaleTo(animationContainer, 1, 0, onAnimationFinished);
                })
                .SetDelay(slotItemSpriteDelay).SetEase(Ease.OutFlash);
            }
        }

        public void ScaleSequence(Transform transform, Vector3[] targets, float[] durations, int loopAmount, GenericAction onSequenceFinished = null)
        {
            if (transform == null)
            {
                Log.Info(LogCategory.UI, 4, "Can't play Scale Sequence animation because the transform is null");
                return;
            }

            var sequence = DOTween.Sequence();

            // Targets and durations are read at the same index, so durations needs at least as
            // many entries as targets. With DOTween, a loopAmount of -1 loops forever and the
            // completion callback then never fires. This sequence is not tracked, so Register does
            // not stop it.
            for (int i = 0; i < targets.Length; i++)
            {
                sequence.Append(transform.DOScale(targets[i], durations[i]));
            }

            sequence.SetLoops(loopAmount).OnComplete(() => GenericEventHandlerHelper.Fire(onSequenceFinished));
        }

        private void MoveTo(GameObject animatedIcon, AnimationTargetType type, float moveDuration, float delay = 0)
        {
            // A destroyed target compares equal to null under Unity's equality, so the move is
            // skipped; the separate shrink tween still recycles the container.
            if (this.targets[type] == null)
            {
                Log.Error(LogCategory.UI, 5, "The Rect transfom of the target is destroyed");
                return;
            }

            var target = this.targets[type].position;
            var moveTweener = animatedIcon.transform.DOMove(target, moveDuration).SetEase(Ease.InQuad);
            this.activeTweens.Add(moveTweener);

            moveTweener.OnComplete(() =>
            {
                this.activeTweens.Remove(moveTweener);
                this.OnAnimatedObjectArrived(type);
            }).
            SetDelay(delay);
        }

        private void FadeTo(Image animatedIcon, float endValue, float fadeDuration, float delay = 0f)
        {
            var fadeTweener = animatedIcon.DOFade(endValue, fadeDuration).SetDelay(delay);
            this.activeTweens.Add(fadeTweener);

            fadeTweener.OnComplete(() =>
            {
                this.activeTweens.Remove(fadeTweener);
            });
        }

        private void ScaleTo(GameObject animatedIcon, float scaleDownDuration, float delay = 0f, GenericAction onAnimationFinished = null)
        {
            var scaleTweener = animatedIcon.transform.DOScale(0, scaleDownDuration);
            this.activeTweens.Add(scaleTweener);

            scaleTweener.OnComplete(() =>
            {
                this.activeTweens.Remove(scaleTweener);
                this.OnArrival(animatedIcon, onAnimationFinished);
            }).SetDelay(delay);
        }

        private void OnAnimatedObjectArrived(AnimationTargetType type, float shakeLength = 0.1f)
        {
            // Counts arrivals. Only the shake of the icon that makes the count equal to the
            // requested amount restores the saved position.
            this.arrivedObjectCount++;

            var shakeTweener = this.targets[type].DOShakePosition(shakeLength);
            this.activeTweens.Add(shakeTweener);

            shakeTweener.OnComplete(() =>
            {
                if (this.arrivedObjectCount == this.iconsAmountToAnimate)
                {
                    this.activeTweens.Remove(shakeTweener);
                    this.targets[type].position = this.oldPositions[type];
                }
            });
        }

        private void OnArrival(GameObject animatedIcon, GenericAction onAnimationFinished = null)
        {
            animatedIcon.Recycle();
            this.animatedGameObjects.Remove(animatedIcon);

            if (onAnimationFinished != null)
            {
                GenericEventHandlerHelper.Fire(onAnimationFinished);
            }
        }

        private GameObject SpawnAnimationContainer(Transform parenTransform)
        {
            // The prefab is fetched from the resource cache, and a pooled copy is spawned under
            // the canvas. Recycle in OnArrival or RecycleAnimatedGameObjects returns it.
            var originalContainer = Assets.Scripts.Helpers.Resources.ResourceCache.Instance.Get<GameObject>(PathToAnimationContainer);
            return originalContainer.Spawn(parenTransform);
        }

        private Image SetIcon(GameObject animationContainer, AnimationTargetType type)
        {
            var animatedIcon = animationContainer.transform.GetComponent<Image>();
            animatedIcon.sprite = AssetsDatabase.UIAnimationProvider.GetAsset(type);
            // Sizes the image to the sprite's own pixel dimensions.
            animatedIcon.SetNativeSize();

            return animatedIcon;
        }

        private void KillActiveTweeners()
        {
            for (int i = 0; i < this.activeTweens.Count; i++)
            {
                // Tweens that have already completed or been killed are skipped. Kill without
                // completing does not run the OnComplete callbacks, so the list is not changed
                // while it is walked.
                if (this.activeTweens[i].IsActive())
                {
                    this.activeTweens[i].Kill();
                }
            }

            this.activeTweens.Clear();
        }

        private void RecycleAnimatedGameObjects()
        {
            for (int i = 0; i < this.animatedGameObjects.Count; i++)
            {
                this.animatedGameObjects[i].Recycle();
            }

            this.animatedGameObjects.Clear();
        }
    }
}
