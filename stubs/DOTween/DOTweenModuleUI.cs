// Stand-in for DOTween's UI module (Text, Image shortcuts): not the real library.
using System;
using System.Text;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            endValue = Math.Max(0f, Math.Min(1f, endValue));
            float from = 0f;
            return Tweener.Create(target, duration, () => from = target.fillAmount,
                p => target.fillAmount = from + (endValue - from) * p);
        }

        // Shows growing prefixes of endValue; with richText, tags are copied whole and not counted.
        // Scrambled characters are not shown: the part not yet revealed is left out.
        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            if (endValue == null) endValue = string.Empty;
            int visible = Prefix(endValue, int.MaxValue, richTextEnabled).Item2;
            return Tweener.Create(target, duration, null, p =>
            {
                int count = p >= 1f ? visible : (int)Math.Round(visible * p);
                target.text = count >= visible ? endValue : Prefix(endValue, count, richTextEnabled).Item1;
            });
        }

        private static Tuple<string, int> Prefix(string s, int visible, bool richText)
        {
            StringBuilder sb = new StringBuilder();
            int count = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (richText && s[i] == '<')
                {
                    int close = s.IndexOf('>', i);
                    if (close > i)
                    {
                        sb.Append(s, i, close - i + 1);
                        i = close;
                        continue;
                    }
                }
                if (count >= visible) continue;
                sb.Append(s[i]);
                count++;
            }
            return Tuple.Create(sb.ToString(), count);
        }
    }
}
