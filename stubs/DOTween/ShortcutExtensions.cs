// Stand-in for DOTween's ShortcutExtensions (Transform): not the real library.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = 0f;
            return Tweener.Create(target, duration, () => from = target.position.x, p =>
            {
                Vector3 v = target.position;
                v.x = Lerp(from, endValue, p, snapping);
                target.position = v;
            });
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = 0f;
            return Tweener.Create(target, duration, () => from = target.position.y, p =>
            {
                Vector3 v = target.position;
                v.y = Lerp(from, endValue, p, snapping);
                target.position = v;
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return Tweener.Create(target, duration, () => from = target.localScale,
                p => target.localScale = Lerp(from, endValue, p, false));
        }

        // X and Z move evenly; Y follows the straight line plus numJumps arcs of height jumpPower.
        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            if (numJumps < 1) numJumps = 1;
            Vector3 from = Vector3.zero;
            Tweener jump = Tweener.Create(target, duration, () => from = target.position, p =>
            {
                Vector3 v = Lerp(from, endValue, p, false);
                float half = p * numJumps * 2f;
                int k = Math.Min((int)half, numJumps * 2);
                float f = half - k;
                float rise = k % 2 == 0 ? f * (2f - f) : (1f - f) * (1f + f);
                v.y += jumpPower * rise;
                target.position = snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
            });
            jump.easeType = Ease.Linear;
            Sequence s = DOTween.Sequence();
            s.target = target;
            s.Append(jump);
            return s;
        }

        internal static float Lerp(float a, float b, float p, bool snapping)
        {
            float v = a + (b - a) * p;
            return snapping ? (float)Math.Round(v) : v;
        }

        internal static Vector3 Lerp(Vector3 a, Vector3 b, float p, bool snapping)
        {
            return new Vector3(Lerp(a.x, b.x, p, snapping), Lerp(a.y, b.y, p, snapping), Lerp(a.z, b.z, p, snapping));
        }
    }
}
