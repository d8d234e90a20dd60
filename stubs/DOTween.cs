// Stand-in for DOTween (DG.Tweening): a fade reaches its end value on the next frame of
// UnityEngine.FrameLoop, then calls back.
using System;
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener
    {
        internal Action onComplete;
        public Tweener OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            var tweener = new Tweener();
            FrameLoop.Start(target, Fade(target, endValue, tweener));
            return tweener;
        }

        static IEnumerator Fade(CanvasGroup target, float endValue, Tweener tweener)
        {
            yield return null;
            target.alpha = endValue;
            tweener.onComplete?.Invoke();
        }
    }
}
