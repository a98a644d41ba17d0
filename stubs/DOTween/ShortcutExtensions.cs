// Stand-in for DOTween (DG.Tweening): ShortcutExtensions, the DO* tweens of a Transform's, a RectTransform's
// and a UI Graphic's properties, and the completing and killing of the tweens on a target. Each tween's
// target is the object it is called on; it is killed if that object is destroyed.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        // Shakes and punches swing this many times by default.
        private const int DefaultVibrato = 10;

        // Shake directions come from their own generator, so they leave the game's random numbers alone.
        private static readonly System.Random s_ShakeRandom = new System.Random(7);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vector3Tween(target, () => target.localScale, x => target.localScale = x, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Vector3Tween(target, () => target.position, x => target.position = x, endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return Vector3Tween(target, () => target.localPosition, x => target.localPosition = x, endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return FloatTween(target, () => target.localPosition.y, y =>
            {
                Vector3 position = target.localPosition;
                position.y = y;
                target.localPosition = position;
            }, endValue, duration);
        }

        // Turns the world rotation to these Euler angles, the shortest way round.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return RotationTween(target, () => target.rotation, x => target.rotation = x, Quaternion.Euler(endValue), duration);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return RotationTween(target, () => target.localRotation, x => target.localRotation = x, Quaternion.Euler(endValue), duration);
        }

        // Turns the transform to face the point (seen from where it is now), with +Y kept up.
        public static Tweener DOLookAt(this Transform target, Vector3 towards, float duration)
        {
            Vector3 direction = towards - target.position;
            Quaternion end = direction.sqrMagnitude > 1e-12f ? Quaternion.LookRotation(direction, Vector3.up) : target.rotation;
            return RotationTween(target, () => target.rotation, x => target.rotation = x, end, duration);
        }

        // The scale springs out by the punch and swings back and forth around its start, ending on it.
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = DefaultVibrato, float elasticity = 1f)
        {
            return new Tweener(target, duration, new OffsetPlugin<Vector3>(
                () => target.localScale, x => target.localScale = x, (start, offset) => start + offset, Punch(punch, vibrato, elasticity)));
        }

        // The local rotation springs by the punch (Euler angles) and swings around its start, ending on it.
        public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato = DefaultVibrato, float elasticity = 1f)
        {
            return new Tweener(target, duration, new OffsetPlugin<Quaternion>(
                () => target.localRotation, x => target.localRotation = x, (start, offset) => start * Quaternion.Euler(offset), Punch(punch, vibrato, elasticity)));
        }

        // The position jumps around its start, up to the strength on each axis and less as it goes, and ends on
        // its start. Randomness (degrees, up to 180) is how far each shake's direction strays from straight back.
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = DefaultVibrato, float randomness = 90f, bool snapping = false)
        {
            return new Tweener(target, duration, new OffsetPlugin<Vector3>(
                () => target.position,
                x => target.position = snapping ? Round(x) : x,
                (start, offset) => start + offset,
                Shake(strength, vibrato, randomness)));
        }

        public static Tweener DOShakePosition(this Transform target, float duration)
        {
            return target.DOShakePosition(duration, Vector3.one);
        }

        // Completes the target's tweens at once (end values, callbacks). Returns how many there were.
        public static int DOComplete(this Transform target)
        {
            int count = 0;
            foreach (Tween tween in TweenRunner.Playing(target))
            {
                if (tween.Complete())
                {
                    count++;
                }
            }
            return count;
        }

        // Kills the target's tweens where they are. Returns how many there were.
        public static int DOKill(this Transform target)
        {
            int count = 0;
            foreach (Tween tween in TweenRunner.Playing(target))
            {
                if (tween.m_Active)
                {
                    tween.Kill();
                    count++;
                }
            }
            return count;
        }

        // With snapping, the position moves in whole units.
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, new LerpPlugin<Vector2>(
                () => target.anchoredPosition,
                x => target.anchoredPosition = x,
                endValue,
                (a, b, t) =>
                {
                    Vector2 value = a + (b - a) * t;
                    return snapping ? new Vector2((float)System.Math.Round(value.x), (float)System.Math.Round(value.y)) : value;
                }));
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            return FloatTween(target, () => target.anchoredPosition.y, y =>
            {
                Vector2 position = target.anchoredPosition;
                position.y = y;
                target.anchoredPosition = position;
            }, endValue, duration);
        }

        // Fades the graphic's colour alpha.
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return FloatTween(target, () => target.color.a, a =>
            {
                Color color = target.color;
                color.a = a;
                target.color = color;
            }, endValue, duration);
        }

        private static Tweener FloatTween(Object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new Tweener(target, duration, new LerpPlugin<float>(getter, setter, endValue, DOTween.LerpFloat));
        }

        private static Tweener Vector3Tween(Object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, new LerpPlugin<Vector3>(getter, setter, endValue, (a, b, t) => a + (b - a) * t));
        }

        // Rotations turn along the shorter arc. Past the end (Back, Elastic) they keep turning the same way.
        private static Tweener RotationTween(Object target, DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Quaternion endValue, float duration)
        {
            return new Tweener(target, duration, new LerpPlugin<Quaternion>(getter, setter, endValue, SlerpUnclamped));
        }

        private static Quaternion SlerpUnclamped(Quaternion a, Quaternion b, float t)
        {
            if (t >= 0f && t <= 1f)
            {
                return Quaternion.Slerp(a, b, t);
            }
            // Outside [0, 1]: the turn from a to b, scaled. Whole turns past the end are taken as b's.
            Quaternion step = b * Quaternion.Inverse(a);
            if (step.w < 0f)
            {
                step = new Quaternion(-step.x, -step.y, -step.z, -step.w);
            }
            float angle = 2f * (float)System.Math.Acos(Mathf.Clamp(step.w, -1f, 1f)) * Mathf.Rad2Deg;
            Vector3 axis = new Vector3(step.x, step.y, step.z);
            if (axis.sqrMagnitude < 1e-12f)
            {
                return a;
            }
            return Quaternion.AngleAxis(angle * t, axis.normalized) * a;
        }

        // A punch: the offset swings vibrato half-waves, shrinking to nothing by the end. Swings against the
        // punch are scaled by the elasticity (0 = only towards the punch, 1 = as far the other way).
        private static System.Func<float, Vector3> Punch(Vector3 punch, int vibrato, float elasticity)
        {
            int halfWaves = vibrato < 1 ? 1 : vibrato;
            float back = Mathf.Clamp01(elasticity);
            return progress =>
            {
                float wave = Mathf.Sin(Mathf.PI * halfWaves * progress);
                if (wave < 0f)
                {
                    wave *= back;
                }
                return punch * (wave * (1f - progress));
            };
        }

        // A shake: vibrato points around the start, each further along a direction turned back from the last
        // by up to the randomness, shrinking towards the end; the value runs straight from point to point.
        private static System.Func<float, Vector3> Shake(Vector3 strength, int vibrato, float randomness)
        {
            int shakes = vibrato < 1 ? 1 : vibrato;
            float spread = Mathf.Clamp(randomness, 0f, 180f);
            Vector3[] points = new Vector3[shakes + 2];
            Vector3 direction = RandomDirection();
            for (int i = 1; i <= shakes; i++)
            {
                float turn = (float)(s_ShakeRandom.NextDouble() * 2.0 - 1.0) * spread;
                direction = Quaternion.AngleAxis(turn, RandomDirection()) * -direction;
                float size = 1f - (i - 1f) / shakes;
                points[i] = Vector3.Scale(direction, strength) * size;
            }
            int segments = points.Length - 1;
            return progress =>
            {
                float at = Mathf.Clamp01(progress) * segments;
                int index = Mathf.Min(segments - 1, (int)at);
                return Vector3.Lerp(points[index], points[index + 1], at - index);
            };
        }

        private static Vector3 RandomDirection()
        {
            Vector3 v;
            do
            {
                v = new Vector3(
                    (float)(s_ShakeRandom.NextDouble() * 2.0 - 1.0),
                    (float)(s_ShakeRandom.NextDouble() * 2.0 - 1.0),
                    (float)(s_ShakeRandom.NextDouble() * 2.0 - 1.0));
            }
            while (v.sqrMagnitude < 1e-4f || v.sqrMagnitude > 1f);
            return v.normalized;
        }

        private static Vector3 Round(Vector3 v)
        {
            return new Vector3((float)System.Math.Round(v.x), (float)System.Math.Round(v.y), (float)System.Math.Round(v.z));
        }
    }
}
