// Stand-in for DOTween (DG.Tweening): the tweens src starts, moved linearly (ease ignored) in the engine stand-in's frames.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { Linear }
    public enum LoopType { Yoyo }
    public enum RotateMode { Fast, FastBeyond360 }

    public class Tween
    {
        static readonly List<Tween> all = new List<Tween>();
        static Tween() { Engine.OnFrame += Tick; }

        internal UnityEngine.Object target;
        internal float duration, delay, pos;
        internal int loops = 1, loopsDone;
        internal LoopType loopType;
        internal bool autoKill = true, playing = true, backwards, started, flipped, complete;
        internal Action capture;
        internal Action<float> apply;
        internal TweenCallback onComplete;

        internal Tween() { all.Add(this); }

        // Tweens of destroyed targets (Engine.Reset destroys everything) are dropped.
        static void Tick()
        {
            foreach (var t in all.ToArray())
                if (t.target == null) all.Remove(t);
                else if (t.playing) t.Advance(Time.deltaTime);
        }

        void Advance(float dt)
        {
            if (delay > 0f) { delay -= dt; return; }
            if (!started) { started = true; capture(); }
            if (backwards)
            {
                pos = Math.Max(0f, pos - dt);
                if (pos == 0f) playing = false;
                Apply();
                return;
            }
            if (complete) { playing = false; return; }
            pos += dt;
            if (pos < duration) { Apply(); return; }
            if (loops < 0 || ++loopsDone < loops)
            {
                pos = Math.Min(pos - duration, duration);
                if (loopType == LoopType.Yoyo) flipped = !flipped;
                Apply();
                return;
            }
            pos = duration;
            Apply();
            playing = false;
            complete = true;
            if (autoKill) all.Remove(this);
            try { onComplete?.Invoke(); }
            catch (Exception e) { Debug.LogError(e); }
        }

        void Apply()
        {
            float p = duration > 0f ? pos / duration : 1f;
            apply(flipped ? 1f - p : p);
        }

        // DOPlay (forward null) / DOPlayForward / DOPlayBackwards on the tweens whose target is that component.
        internal static int Play(Component target, bool? forward)
        {
            int n = 0;
            foreach (var t in all)
            {
                if (!ReferenceEquals(t.target, target)) continue;
                if (forward == false) { t.backwards = true; t.complete = false; t.loopsDone = 0; }
                else if (forward == true) t.backwards = false;
                t.playing = true;
                n++;
            }
            return n;
        }

        internal static Tweener To<TV>(UnityEngine.Object target, Func<TV> get, Action<TV> set, TV end, float duration, Func<TV, TV, float, TV> lerp)
        {
            var t = new Tweener { target = target, duration = duration };
            TV from = default(TV);
            t.capture = () => from = get();
            t.apply = p => set(lerp(from, end, p));
            return t;
        }
    }

    public class Tweener : Tween
    {
        internal Tweener() { }
    }

    // DOTween Pro's component: src only adds it.
    public class DOTweenAnimation : MonoBehaviour { }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored here, unlike DOTween, which rounds the values to whole numbers when
        /// it is true.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Tween.To(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, Vector3.Lerp);
        }
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Tween.To(target, () => target.localScale, v => target.localScale = v, endValue, duration, Vector3.Lerp);
        }
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }
        /// <summary>
        /// mode is ignored, and Euler angles are interpolated component by component, unlike
        /// DOTween, whose RotateMode.Fast takes the shortest way round.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Tween.To(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, Vector3.Lerp);
        }
        public static int DOPlay(this Component target) { return Tween.Play(target, null); }
        public static int DOPlayForward(this Component target) { return Tween.Play(target, true); }
        public static int DOPlayBackwards(this Component target) { return Tween.Play(target, false); }
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return Tween.To(target, () => target.color.a, a => { Color c = target.color; c.a = a; target.color = c; },
                endValue, duration, (x, y, p) => x + (y - x) * p);
        }
        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            return Tween.To(target, () => target.color, c => target.color = c, endValue, duration, Color.Lerp);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        /// <summary>
        /// The ease is ignored and every tween moves linearly, unlike DOTween, which applies the
        /// given ease (OutQuad when none is set).
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
    }

    public static class TweenExtensions
    {
        public static T Pause<T>(this T t) where T : Tween { t.playing = false; return t; }
    }
}
