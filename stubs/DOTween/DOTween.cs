// Stand-in for the DOTween package (DG.Tweening): tweens from the value at start to the end value, linear, run on Engine.Tick.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InOutBounce, OutBack, InBack, OutBounce }

    public delegate void TweenCallback();

    public class Tween
    {
        static readonly List<Tween> all = new List<Tween>();
        static bool hooked;
        internal float delay;
        internal bool unscaled;
        internal TweenCallback onComplete;
        readonly object target;
        readonly float duration;
        readonly Func<Action<float>> begin;
        Action<float> apply;
        float elapsed;

        internal Tween(object target, float duration, Func<Action<float>> begin)
        {
            this.target = target; this.duration = duration; this.begin = begin;
            if (!hooked) { hooked = true; Engine.Tick += Step; Engine.Resetting += all.Clear; }
            all.Add(this);
        }

        static void Step()
        {
            foreach (Tween t in all.ToArray())
            {
                if (t.target is Object o && o == null) { all.Remove(t); continue; }
                t.elapsed += t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
                if (t.elapsed < t.delay) continue;
                float p = t.duration <= 0 ? 1 : (t.elapsed - t.delay) / t.duration;
                try
                {
                    t.apply ??= t.begin();
                    t.apply(p);
                    if (p < 1) continue;
                    all.Remove(t);
                    t.onComplete?.Invoke();
                }
                catch (Exception e)
                {
                    all.Remove(t);
                    Debug.Log("Tween error: " + e.GetType().Name + ": " + e.Message);
                }
            }
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(object target, float duration, Func<Action<float>> begin) : base(target, duration, begin) { }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// The ease is ignored and every tween here runs linearly; DOTween applies the chosen ease,
        /// OutQuad by default.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class ShortcutExtensions
    {
        static float L(float a, float b, float p) => p >= 1 ? b : a + (b - a) * p;
        static Vector2 L(Vector2 a, Vector2 b, float p) => new Vector2(L(a.x, b.x, p), L(a.y, b.y, p));
        static Vector3 L(Vector3 a, Vector3 b, float p) => new Vector3(L(a.x, b.x, p), L(a.y, b.y, p), L(a.z, b.z, p));
        static Color L(Color a, Color b, float p) => new Color(L(a.r, b.r, p), L(a.g, b.g, p), L(a.b, b.b, p), L(a.a, b.a, p));
        static Tweener Go(object target, float d, Func<Action<float>> begin) => new Tweener(target, d, begin);

        public static Tweener DOScale(this Transform t, Vector3 end, float d) => Go(t, d, () => { Vector3 s = t.localScale; return p => t.localScale = L(s, end, p); });
        public static Tweener DOScale(this Transform t, float end, float d) => t.DOScale(Vector3.one * end, d);
        public static Tweener DOMove(this Transform t, Vector3 end, float d) => Go(t, d, () => { Vector3 s = t.position; return p => t.position = L(s, end, p); });
        public static Tweener DOLocalMove(this Transform t, Vector3 end, float d) => Go(t, d, () => { Vector3 s = t.localPosition; return p => t.localPosition = L(s, end, p); });
        /// <summary>
        /// Lerps each Euler angle separately, so 350 to 10 turns back through 340 degrees;
        /// DOTween's default mode takes the shortest way round.
        /// </summary>
        public static Tweener DORotate(this Transform t, Vector3 end, float d) => Go(t, d, () => { Vector3 s = t.eulerAngles; return p => t.eulerAngles = L(s, end, p); });
        public static Tweener DOLocalRotate(this Transform t, Vector3 end, float d) => Go(t, d, () => { Vector3 s = t.localEulerAngles; return p => t.localEulerAngles = L(s, end, p); });
        public static Tweener DOColor(this Material m, Color end, float d) => Go(m, d, () => { Color s = m.color; return p => m.color = L(s, end, p); });
        public static Tweener DOFade(this Image i, float end, float d) => Go(i, d, () => { float s = i.color.a; return p => { Color c = i.color; c.a = L(s, end, p); i.color = c; }; });
        public static Tweener DOFillAmount(this Image i, float end, float d) => Go(i, d, () => { float s = i.fillAmount; return p => i.fillAmount = L(s, end, p); });
        public static Tweener DOText(this Text x, string end, float d) => Go(x, d, () => p => x.text = p >= 1 ? end : end.Substring(0, (int)Mathf.Round(p * end.Length)));
        public static Tweener DOAnchorPos(this RectTransform r, Vector2 end, float d) => Go(r, d, () => { Vector2 s = r.anchoredPosition; return p => r.anchoredPosition = L(s, end, p); });
        public static Tweener DOAnchorPosX(this RectTransform r, float end, float d) => Go(r, d, () => { float s = r.anchoredPosition.x; return p => r.anchoredPosition = new Vector2(L(s, end, p), r.anchoredPosition.y); });
        public static Tweener DOAnchorPosY(this RectTransform r, float end, float d) => Go(r, d, () => { float s = r.anchoredPosition.y; return p => r.anchoredPosition = new Vector2(r.anchoredPosition.x, L(s, end, p)); });
    }

    /// <summary>
    /// DOPlay and DOPause do nothing here, unlike DOTween's DOTweenAnimation, which plays and
    /// pauses the tweens set up on the component.
    /// </summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        public void DOPlay() { }
        public void DOPause() { }
    }
}
