// Stands in for DOTween's ShortcutExtensions: the DO* shortcuts the game calls on Transform, Camera and Material.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        // Fixed seed: shakes are the same from run to run.
        private static readonly System.Random random = new System.Random(12345);

        public static Tweener DOColor(this Camera target, Color endValue, float duration)
        {
            Color start = default(Color);
            return new Tweener(duration, () => start = target.backgroundColor,
                p => target.backgroundColor = LerpColor(start, endValue, p), () => target == null);
        }

        public static Tweener DOColor(this Material target, Color endValue, float duration)
        {
            Color start = default(Color);
            return new Tweener(duration, () => start = target.color,
                p => target.color = LerpColor(start, endValue, p), () => target == null);
        }

        public static Tweener DOFieldOfView(this Camera target, float endValue, float duration)
        {
            float start = 0f;
            return new Tweener(duration, () => start = target.fieldOfView,
                p => target.fieldOfView = p >= 1f ? endValue : start + (endValue - start) * p, () => target == null);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = default(Vector3);
            return new Tweener(duration, () => start = target.localPosition,
                p => target.localPosition = LerpVector(start, endValue, p, snapping), () => Gone(target));
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = 0f;
            return new Tweener(duration, () => start = target.localPosition.x, p =>
            {
                Vector3 v = target.localPosition;
                target.localPosition = new Vector3(Snap(LerpFloat(start, endValue, p), snapping), v.y, v.z);
            }, () => Gone(target));
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = default(Vector3);
            return new Tweener(duration, () => start = target.position,
                p => target.position = LerpVector(start, endValue, p, snapping), () => Gone(target));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 start = default(Vector3);
            Vector3 end = new Vector3(endValue, endValue, endValue);
            return new Tweener(duration, () => start = target.localScale,
                p => target.localScale = LerpVector(start, end, p, false), () => Gone(target));
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            float start = 0f;
            return new Tweener(duration, () => start = target.localScale.y, p =>
            {
                Vector3 v = target.localScale;
                target.localScale = new Vector3(v.x, LerpFloat(start, endValue, p), v.z);
            }, () => Gone(target));
        }

        // Shakes localPosition on the x/y plane: `vibrato` changes of direction a second, each turned
        // back from the last by up to `randomness` degrees, the swing fading to nothing when fadeOut;
        // at the end the transform is back where it started.
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            int count = Math.Max(2, (int)(vibrato * duration));
            float[] offsetX = new float[count + 1];
            float[] offsetY = new float[count + 1];
            // The first direction and every turn come from one seeded generator that all shakes
            // share, so each shake's path depends on how many shakes ran before it; DOTween's own
            // shakes draw from Unity's random numbers instead.
            double angle = random.NextDouble() * 2.0 * Math.PI;
            for (int i = 1; i < count; i++)
            {
                float size = fadeOut ? strength * (1f - (i - 1) / (float)count) : strength;
                offsetX[i] = (float)Math.Cos(angle) * size;
                offsetY[i] = (float)Math.Sin(angle) * size;
                double turn = (random.NextDouble() * 2.0 - 1.0) * randomness * Math.PI / 180.0;
                angle += Math.PI + turn;
            }
            Vector3 start = default(Vector3);
            Tweener tweener = new Tweener(duration, () => start = target.localPosition, p =>
            {
                if (p >= 1f)
                {
                    target.localPosition = start;
                    return;
                }
                float at = p * count;
                int i = Math.Min((int)at, count - 1);
                float f = at - i;
                float x = offsetX[i] + (offsetX[i + 1] - offsetX[i]) * f;
                float y = offsetY[i] + (offsetY[i + 1] - offsetY[i]) * f;
                target.localPosition = new Vector3(Snap(start.x + x, snapping), Snap(start.y + y, snapping), start.z);
            }, () => Gone(target));
            tweener.easeType = Ease.Linear;
            return tweener;
        }

        // A transform is gone with its GameObject.
        private static bool Gone(Transform target)
        {
            return target == null || target.gameObject == null;
        }

        private static float LerpFloat(float a, float b, float p)
        {
            return p >= 1f ? b : a + (b - a) * p;
        }

        private static float Snap(float v, bool snapping)
        {
            return snapping ? (float)Math.Round(v) : v;
        }

        private static Vector3 LerpVector(Vector3 a, Vector3 b, float p, bool snapping)
        {
            if (p >= 1f)
            {
                return snapping ? new Vector3(Snap(b.x, true), Snap(b.y, true), Snap(b.z, true)) : b;
            }
            return new Vector3(Snap(a.x + (b.x - a.x) * p, snapping), Snap(a.y + (b.y - a.y) * p, snapping), Snap(a.z + (b.z - a.z) * p, snapping));
        }

        private static Color LerpColor(Color a, Color b, float p)
        {
            if (p >= 1f)
            {
                return b;
            }
            return new Color(a.r + (b.r - a.r) * p, a.g + (b.g - a.g) * p, a.b + (b.b - a.b) * p, a.a + (b.a - a.a) * p);
        }
    }
}
