/*
 * Base page type that adds a fade-out helper for hiding a page's frame.
 */
using DG.Tweening;
using TinyTeam.UI;
using UnityEngine;
using UnityEngine.UI;

public class GamePage : TTUIPage
{
    public GamePage(UIType type, UIMode mod, UICollider col) : base(type, mod, col) { }

    /// <summary>
    /// Fades the CanvasGroup to 0 over HIDE_TIME, runs callback, then restores alpha to 1. Without
    /// a CanvasGroup, the callback runs immediately.
    /// </summary>
    protected void onHide(RectTransform frame, System.Action callback)
    {
        var canGroup = frame.GetComponent<CanvasGroup>();
        if (canGroup != null)
        {
            canGroup.DOFade(0, TTUIPage.HIDE_TIME).OnComplete(() =>
            {
                if (callback != null)
                    callback();
                canGroup.alpha = 1;
            });
        }
        else
        {
            if (callback != null)
                callback();
        }
    }
}
