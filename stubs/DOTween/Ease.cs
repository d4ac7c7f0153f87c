// Stands in for DOTween's Ease enum and its easing curves (only the eases the game uses, plus the default OutQuad).
using System;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutQuad,
        InExpo
    }

    internal static class EaseCurve
    {
        // Eased progress (0..1) after `time` of `duration` seconds.
        public static float Evaluate(Ease ease, float time, float duration)
        {
            if (duration <= 0f)
            {
                return 1f;
            }
            float t = time / duration;
            if (t >= 1f)
            {
                return 1f;
            }
            if (t <= 0f)
            {
                return 0f;
            }
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InExpo:
                    return (float)Math.Pow(2.0, 10.0 * (t - 1.0));
                default:
                    return -t * (t - 2f);
            }
        }
    }
}
