// Stands in for DOTween's Tweener: a tween of one value from its start (read on the first update) to an end.
using System;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        private readonly Action startup;
        private readonly Action<float> apply;
        private readonly Func<bool> targetGone;

        // apply gets the eased progress; 1 means "set the exact end value".
        internal Tweener(float duration, Action startup, Action<float> apply, Func<bool> targetGone) : base(duration)
        {
            this.startup = startup;
            this.apply = apply;
            this.targetGone = targetGone;
        }

        internal override bool IsTargetGone()
        {
            return targetGone != null && targetGone();
        }

        internal override void Startup()
        {
            if (startup != null)
            {
                startup();
            }
        }

        internal override void Goto(float time)
        {
            apply(time >= duration ? 1f : EaseCurve.Evaluate(easeType, time, duration));
        }
    }
}
