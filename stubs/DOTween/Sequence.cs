// Stands in for DOTween's Sequence: a timeline of intervals and callbacks.
using System.Collections.Generic;

namespace DG.Tweening
{
    /// <summary>
    /// Only intervals and callbacks go in, while DOTween's Sequence also takes tweens through
    /// Append, Join and Insert.
    /// </summary>
    public sealed class Sequence : Tween
    {
        private readonly List<float> callbackTimes = new List<float>();
        private readonly List<TweenCallback> callbacks = new List<TweenCallback>();
        private int nextCallback;

        internal Sequence() : base(0f)
        {
            easeType = Ease.Linear;
        }

        internal void AddInterval(float interval)
        {
            if (interval > 0f)
            {
                duration += interval;
            }
        }

        internal void AddCallback(TweenCallback callback)
        {
            callbackTimes.Add(duration);
            callbacks.Add(callback);
        }

        internal override void Goto(float time)
        {
            while (nextCallback < callbacks.Count && callbackTimes[nextCallback] <= time)
            {
                TweenCallback callback = callbacks[nextCallback];
                nextCallback++;
                Fire(callback);
            }
        }
    }
}
