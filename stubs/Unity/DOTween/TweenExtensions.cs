// Stand-in for DOTween's TweenExtensions (the tween library is not here): control of a running tween.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        /// When complete is true, first goes to the end and fires OnComplete.
        public static void Kill(this Tween t, bool complete = false)
        {
            t.KillTween(complete);
        }

        public static bool IsPlaying(this Tween t)
        {
            return t.isActive && t.isPlaying;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t.isActive && !t.isComplete)
            {
                t.isPlaying = true;
            }
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            t.isPlaying = false;
            return t;
        }
    }
}
