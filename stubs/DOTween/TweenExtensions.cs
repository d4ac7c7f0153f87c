// Stands in for DOTween's TweenExtensions: control of a running tween (Kill, IsPlaying, Pause, Play).
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        // Kill(true) first jumps to the end (end value, OnComplete). A null or dead tween is ignored.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.isActive)
            {
                return;
            }
            if (complete)
            {
                t.Complete();
            }
            t.isActive = false;
        }

        public static bool IsPlaying(this Tween t)
        {
            return t != null && t.isActive && t.isPlaying;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null && t.isActive)
            {
                t.isPlaying = false;
            }
            return t;
        }

        // A paused tween goes on from where it stopped.
        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && t.isActive)
            {
                t.isPlaying = true;
            }
            return t;
        }
    }
}
