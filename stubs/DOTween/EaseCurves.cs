// Stand-in for DOTween (DG.Tweening): the easing curves, written from their formulas. Each maps the linear
// progress t in [0, 1] to the eased progress, 0 at the start and 1 at the end (Back and Elastic overshoot 1
// on the way).
using System;

namespace DG.Tweening
{
    internal static class EaseCurves
    {
        // The Back curves' usual overshoot: the curve dips about 10% past its end.
        internal const float DefaultOvershoot = 1.70158f;

        // OutElastic's period, as a fraction of the duration.
        private const double ElasticPeriod = 0.3;

        internal static float Evaluate(Ease ease, float t, float overshoot)
        {
            if (t <= 0f)
            {
                return 0f;
            }
            if (t >= 1f)
            {
                return 1f;
            }
            double x = t;
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InSine:
                    return (float)(1.0 - Math.Cos(x * Math.PI / 2.0));
                case Ease.OutSine:
                    return (float)Math.Sin(x * Math.PI / 2.0);
                case Ease.InOutSine:
                    return (float)(-(Math.Cos(Math.PI * x) - 1.0) / 2.0);
                case Ease.InQuad:
                    return (float)(x * x);
                case Ease.OutQuad:
                    return (float)(1.0 - (1.0 - x) * (1.0 - x));
                case Ease.InCubic:
                    return (float)(x * x * x);
                case Ease.OutCubic:
                    return (float)(1.0 - Math.Pow(1.0 - x, 3.0));
                case Ease.InQuart:
                    return (float)(x * x * x * x);
                case Ease.OutQuart:
                    return (float)(1.0 - Math.Pow(1.0 - x, 4.0));
                case Ease.OutBack:
                    return OutBack(x, overshoot);
                case Ease.OutElastic:
                    return OutElastic(x);
                case Ease.OutBounce:
                    return OutBounce(x);
                case Ease.OutFlash:
                    return OutFlash(x, overshoot);
                default:
                    return t;
            }
        }

        // A cubic that passes its end by an amount set by s and settles back: 1 + (s + 1)u^3 + s u^2, u = t - 1.
        private static float OutBack(double t, double s)
        {
            double u = t - 1.0;
            return (float)(1.0 + (s + 1.0) * u * u * u + s * u * u);
        }

        // A sine swinging around the end whose swing halves every tenth of the duration.
        private static float OutElastic(double t)
        {
            double shift = ElasticPeriod / 4.0;
            return (float)(Math.Pow(2.0, -10.0 * t) * Math.Sin((t - shift) * (2.0 * Math.PI) / ElasticPeriod) + 1.0);
        }

        // A ball dropped onto the end value: a parabola to the end, then three smaller bounces, each a parabola
        // touching 1 at both ends. The span is split at 1/2.75, 2/2.75 and 2.5/2.75; 7.5625 = 2.75^2 makes the
        // first parabola reach 1 exactly at its split.
        private static float OutBounce(double t)
        {
            const double k = 7.5625;
            const double d = 2.75;
            if (t < 1.0 / d)
            {
                return (float)(k * t * t);
            }
            if (t < 2.0 / d)
            {
                t -= 1.5 / d;
                return (float)(k * t * t + 0.75);
            }
            if (t < 2.5 / d)
            {
                t -= 2.25 / d;
                return (float)(k * t * t + 0.9375);
            }
            t -= 2.625 / d;
            return (float)(k * t * t + 0.984375);
        }

        // The value flashes between start and end: |sin| runs through whole half-waves (the overshoot, rounded,
        // counts the flashes), on an out-quad clock so the flashes slow down, and ends on the end value.
        private static float OutFlash(double t, double overshoot)
        {
            int flashes = Math.Max(1, (int)Math.Round(overshoot));
            double clock = 1.0 - (1.0 - t) * (1.0 - t);
            return (float)Math.Abs(Math.Sin((flashes + 0.5) * Math.PI * clock));
        }
    }
}
