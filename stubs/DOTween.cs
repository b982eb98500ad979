// Stand-in for DOTween (DG.Tweening), which no registry serves: the fade and scale tweens that the game starts,
// moved to their end value over their duration on the engine's clock.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static void Init()
        {
        }
    }

    public static class ShortcutExtensions
    {
        public static void DOFade(this Graphic target, float endValue, float duration)
        {
            float start = target.color.a;
            Engine.AddTween(duration, done => target.color = new Color(target.color.r, target.color.g, target.color.b, start + (endValue - start) * done));
        }

        public static void DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 start = target.localScale;
            Engine.AddTween(duration, done => target.localScale = start + (new Vector3(endValue, endValue, endValue) - start) * done);
        }
    }
}
