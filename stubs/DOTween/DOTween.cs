// Stands in for DOTween's static DOTween class: generic value tweens and sequences.
using System;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = 0f;
            return new Tweener(duration, () => start = getter(),
                p => setter(p >= 1f ? endValue : start + (endValue - start) * p), null);
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int start = 0;
            return new Tweener(duration, () => start = getter(),
                p => setter(p >= 1f ? endValue : (int)Math.Round(start + (double)(endValue - start) * p)), null);
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }
    }
}
