// Stand-in for DOTween (DG.Tweening), the tween library: a small working replacement for the moves,
// scales, fades and sequences the game plays. Tweens advance every frame on scaled time from a
// hidden updater object kept across scene loads.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only three of DOTween's eases exist here; Eased maps each to a 0..1 curve, so InOutSine
    /// gives 0.5 halfway through.
    /// </summary>
    public enum Ease { Linear, InOutSine, OutSine }

    public abstract class Tween
    {
        internal float delay, duration, elapsed;
        /// <summary>
        /// The ease defaults to Linear here, the enum's first value, unlike DOTween, whose tweens
        /// default to OutQuad.
        /// </summary>
        internal Ease ease;
        internal TweenCallback onComplete;
        internal bool started, finished;

        internal float Length { get { return delay + duration; } }
        internal abstract bool Targets(Component target);
        internal abstract bool Lost();
        protected abstract void Begin();
        protected abstract void Apply(float time);

        // Plays the tween at a time measured from its own start (its delay included).
        internal void Goto(float time)
        {
            if (finished || time < delay) return;
            if (!started) { started = true; Begin(); }
            if (time >= Length) finished = true;
            Apply(Math.Min(time, Length) - delay);
        }

        internal static float Eased(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InOutSine: return (float)(-(Math.Cos(Math.PI * t) - 1) / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                default: return t;
            }
        }
    }

    public class Tweener : Tween
    {
        readonly Component target;
        readonly Func<Action<float>> begin;
        Action<float> apply;

        internal Tweener(Component target, float duration, Func<Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
        }

        internal override bool Targets(Component t) { return ReferenceEquals(target, t); }
        internal override bool Lost() { return target == null; }
        protected override void Begin() { apply = begin(); }
        protected override void Apply(float time) { apply(Eased(ease, duration > 0 ? time / duration : 1)); }
    }

    public sealed class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> parts = new List<KeyValuePair<float, Tween>>();
        float lastStart;

        // After the last part.
        public Sequence Append(Tween t)
        {
            DOTween.Own(t);
            parts.Add(new KeyValuePair<float, Tween>(duration, t));
            lastStart = duration + t.delay;
            duration = Math.Max(duration, duration + t.Length);
            return this;
        }

        // Beside the last part: from the moment it starts moving.
        public Sequence Join(Tween t)
        {
            DOTween.Own(t);
            parts.Add(new KeyValuePair<float, Tween>(lastStart, t));
            duration = Math.Max(duration, lastStart + t.Length);
            return this;
        }

        internal override bool Targets(Component t) { return parts.Exists(p => p.Value.Targets(t)); }
        internal override bool Lost() { return parts.Exists(p => p.Value.Lost()); }
        protected override void Begin() { }
        protected override void Apply(float time)
        {
            foreach (KeyValuePair<float, Tween> p in parts) p.Value.Goto(time - p.Key);
        }
    }

    public static class DOTween
    {
        internal static DOTweenUpdater updater;

        public static Sequence Sequence() { return Play(new Sequence()); }

        internal static T Play<T>(T t) where T : Tween
        {
            if (updater == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                updater = go.AddComponent<DOTweenUpdater>();
            }
            updater.tweens.Add(t);
            return t;
        }

        // A part of a sequence is played by the sequence, not on its own.
        internal static void Own(Tween t) { if (updater != null) updater.tweens.Remove(t); }
    }

    public class DOTweenUpdater : MonoBehaviour
    {
        internal readonly List<Tween> tweens = new List<Tween>();

        void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!tweens.Contains(t)) continue;
                if (t.Lost()) { tweens.Remove(t); continue; }
                t.elapsed += Time.deltaTime;
                t.Goto(t.elapsed);
                if (t.elapsed < t.Length) continue;
                tweens.Remove(t);
                if (t.onComplete != null) t.onComplete();
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 to, float duration)
        {
            return DOTween.Play(new Tweener(t, duration, () => { Vector3 from = t.position; return k => t.position = from + (to - from) * k; }));
        }

        public static Tweener DOMoveX(this Transform t, float to, float duration)
        {
            return DOTween.Play(new Tweener(t, duration, () =>
            {
                float from = t.position.x;
                return k => { Vector3 p = t.position; p.x = from + (to - from) * k; t.position = p; };
            }));
        }

        public static Tweener DOScale(this Transform t, Vector3 to, float duration)
        {
            return DOTween.Play(new Tweener(t, duration, () => { Vector3 from = t.localScale; return k => t.localScale = from + (to - from) * k; }));
        }

        public static Tweener DOFade(this Image image, float to, float duration)
        {
            return DOTween.Play(new Tweener(image, duration, () =>
            {
                float from = image.color.a;
                return k => { Color c = image.color; c.a = from + (to - from) * k; image.color = c; };
            }));
        }

        // Ends the transform's tweens, and the sequences holding them, without their OnComplete.
        public static int DOKill(this Transform t)
        {
            // This DOKill takes no complete flag, unlike DOTween's DOKill(complete), which can
            // first jump tweens to their end; here killed tweens stop where they are.
            if (DOTween.updater == null) return 0;
            return DOTween.updater.tweens.RemoveAll(tween => tween.Targets(t));
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }
}
