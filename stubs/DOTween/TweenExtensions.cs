// Stand-in for DOTween's TweenExtensions: not the real library.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        // complete: jump to the end and fire OnComplete first (not for infinite loops).
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null) return;
            t.DoKill(complete);
        }
    }
}
