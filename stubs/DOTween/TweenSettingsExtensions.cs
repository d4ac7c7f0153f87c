// Stands in for DOTween's TweenSettingsExtensions: OnComplete, SetEase and the Sequence builders.
namespace DG.Tweening
{
    /// <summary>
    /// Unlike DOTween, OnComplete and SetEase here also set a killed tween; DOTween ignores it.
    /// </summary>
    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null)
            {
                t.onComplete = action;
            }
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null)
            {
                t.easeType = ease;
            }
            return t;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.AddInterval(interval);
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            s.AddCallback(callback);
            return s;
        }
    }
}
