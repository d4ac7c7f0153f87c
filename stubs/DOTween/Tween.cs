// Stands in for DOTween's Tween: the common state of a tween or sequence (time, ease, playing, callback).
using System;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal float duration;
        internal float elapsed;
        internal Ease easeType = Ease.OutQuad;
        internal bool isActive = true;
        internal bool isPlaying = true;
        internal bool isStarted;
        internal TweenCallback onComplete;

        internal Tween(float duration)
        {
            this.duration = Math.Max(0f, duration);
            TweenManager.Add(this);
        }

        internal virtual bool IsTargetGone()
        {
            return false;
        }

        // Reads the start values; called on the first update, not at creation.
        internal virtual void Startup()
        {
        }

        // Sets the state at `time` seconds; at `duration` it sets the exact end.
        internal abstract void Goto(float time);

        internal void Advance(float deltaTime)
        {
            if (!isStarted)
            {
                isStarted = true;
                Startup();
            }
            elapsed += deltaTime;
            if (elapsed >= duration)
            {
                Complete();
                return;
            }
            Goto(elapsed);
        }

        internal void Complete()
        {
            if (!isActive)
            {
                return;
            }
            if (!isStarted)
            {
                isStarted = true;
                Startup();
            }
            elapsed = duration;
            Goto(duration);
            isActive = false;
            Fire(onComplete);
        }

        internal static void Fire(TweenCallback callback)
        {
            if (callback == null)
            {
                return;
            }
            try
            {
                callback();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("DOTween: error in a tween callback: " + e);
            }
        }
    }
}
