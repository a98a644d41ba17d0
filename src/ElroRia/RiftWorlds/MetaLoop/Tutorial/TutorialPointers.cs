/*
 * Shows one of two tutorial pointers under this object: a looping finger gesture between two
 * anchored positions, or a static arrow. Each call activates this object and only its own pointer,
 * so showing one hides the other.
 */
using DG.Tweening;
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial
{
    public class TutorialPointers : MonoBehaviour
    {
        private Transform fingerObject;
        private Transform arrowImage;
        private RectTransform arrowRect;
        /// <summary>
        /// The running DOTween loop, kept so StopAnimateFinger and the next AnimateFinger can kill
        /// it.
        /// </summary>
        private Sequence fingerAnimSequence;

        private void Awake()
        {
            fingerObject = transform.Find("Finger");
            arrowImage = transform.Find("Arrow");

            arrowRect = arrowImage.Find("ArrowImage").GetComponent<RectTransform>();
        }

        public void AnimateFinger(Vector2 fromPos, Vector2 toPos)
        {
            float scaleFromTo = 1.3f;
            float scaleTo = 0.9f;

            gameObject.SetActive(true);
            fingerObject.gameObject.SetActive(true);
            arrowImage.gameObject.SetActive(false);

            RectTransform fingerRect = fingerObject.GetComponent<RectTransform>();
            fingerRect.anchoredPosition = fromPos;
            fingerRect.localScale = new Vector2(scaleFromTo, scaleFromTo);

            // Kills the previous loop before building a new one, so two endless sequences never
            // drive the same RectTransform.
            StopAnimateFinger();

            fingerAnimSequence = DOTween.Sequence();
            // One cycle takes 1.4 seconds: snap to fromPos at scale 1.3, shrink to 0.9 over 0.4 s,
            // then glide to toPos over 1 s; SetLoops(-1) restarts it without end.
            fingerAnimSequence
                .Append(fingerRect.DOAnchorPos(fromPos, 0))
                .Append(fingerRect.DOScale(scaleFromTo, 0))
                .Append(fingerRect.DOScale(scaleTo, 0.4f))
                .Append(fingerRect.DOAnchorPos(toPos, 1f).SetEase(Ease.InOutSine))
                .SetLoops(-1, LoopType.Restart);
        }

        public void StopAnimateFinger()
        {
            if (fingerAnimSequence != null)
            {
                fingerAnimSequence.Kill();
                fingerAnimSequence = null;
            }
        }

        public void AnimateArrow(Vector2 pos, bool flipped = false)
        {
            arrowRect.localScale = new Vector2(1, flipped ? -1 : 1); ;

            gameObject.SetActive(true);
            fingerObject.gameObject.SetActive(false);
            arrowImage.gameObject.SetActive(true);
            
            // A flipped arrow is mirrored vertically through its image's y scale and shifted 48
            // units down in anchored space.
            if (flipped)
                pos -= new Vector2(0, 48);

            arrowImage.GetComponent<RectTransform>().anchoredPosition = pos;
        }
    }
}
