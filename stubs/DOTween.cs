/*
 * A small working replacement for DOTween (DG.Tweening), written for these scripts: tweens that
 * move, rotate, scale and set values over time on the engine stand-in's clock (OutQuad easing, as
 * DOTween's default), relative ends, loops with yoyo, sequences (Append, Join, Insert, Duration)
 * and OnComplete. A hidden object's Update advances them, as DOTween's own component does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
    public enum LoopType { Restart, Yoyo }
    /// <summary>
    /// This stub has only Fast, and DORotate ignores the mode. DOTween also has FastBeyond360,
    /// WorldAxisAdd and LocalAxisAdd. Fast takes the shortest turn, as Shortest does here.
    /// </summary>
    public enum RotateMode { Fast }
    public enum LogBehaviour { Default, Verbose, ErrorsOnly }

    public abstract class Tween
    {
        internal float duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool relative, started;
        internal TweenCallback onComplete;
        internal UnityEngine.Object target;

        /// <summary>
        /// Returns the length of one loop and takes no argument. DOTween's Duration(includeLoops)
        /// counts every loop by default.
        /// </summary>
        public float Duration() => duration;

        internal abstract void Begin();
        internal abstract void Apply(float position);

        internal void Goto(float position)
        {
            if (!started)
            {
                started = true;
                Begin();
            }
            Apply(position);
        }

        /// <summary>Advances by dt; true once every loop has played.</summary>
        internal bool Advance(float dt)
        {
            elapsed += dt;
            bool complete = loops >= 0 && elapsed >= duration * loops;
            float total = complete ? duration * loops : elapsed;
            int loop = duration > 0 ? (int)(total / duration) : loops;
            float local = total - loop * duration;
            if (complete || (local == 0 && loop > 0))
            {
                loop -= 1;
                local = duration;
            }
            Goto(loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - local : local);
            if (complete)
                onComplete?.Invoke();
            return complete;
        }
    }

    public sealed class Tweener : Tween
    {
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        readonly Vector3 endValue;
        readonly bool angles;
        Vector3 from, change;

        internal Tweener(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration, UnityEngine.Object target, bool angles = false)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.target = target;
            this.angles = angles;
            DOTween.Add(this);
        }

        internal override void Begin()
        {
            from = getter();
            change = relative ? endValue : endValue - from;
            if (angles && !relative)
                change = new Vector3(Shortest(change.x), Shortest(change.y), Shortest(change.z));
        }

        static float Shortest(float degrees) => ((degrees % 360f) + 540f) % 360f - 180f;

        internal override void Apply(float position)
        {
            float t = duration > 0 ? position / duration : 1f;
            setter(from + change * (t * (2f - t)));
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> steps = new List<(float, Tween)>();
        float lastAt;

        internal Sequence() => DOTween.Add(this);

        internal Sequence Place(float at, Tween tween)
        {
            DOTween.tweens.Remove(tween);
            steps.Add((at, tween));
            lastAt = at;
            duration = Math.Max(duration, at + tween.duration * Math.Max(tween.loops, 1));
            return this;
        }

        internal override void Begin() { }

        internal override void Apply(float position)
        {
            foreach (var (at, tween) in steps)
                if (tween.started || position >= at)
                    tween.Goto(Math.Clamp(position - at, 0f, tween.duration));
        }

        public Sequence Append(Tween tween) => Place(duration, tween);
        public Sequence Join(Tween tween) => Place(lastAt, tween);
        public Sequence Insert(float atPosition, Tween tween) => Place(atPosition, tween);
    }

    public static class TweenSettingsExtensions
    {
        public static T SetRelative<T>(this T tween) where T : Tween
        {
            tween.relative = true;
            return tween;
        }

        public static T SetLoops<T>(this T tween, int loops, LoopType loopType) where T : Tween
        {
            tween.loops = loops;
            tween.loopType = loopType;
            return tween;
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(() => target.position, v => target.position = v, endValue, duration, target);

        public static Tweener DOMoveX(this Transform target, float endValue, float duration) =>
            new Tweener(() => target.position, v => target.position = new Vector3(v.x, target.position.y, target.position.z),
                new Vector3(endValue, 0, 0), duration, target);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration) =>
            new Tweener(() => target.position, v => target.position = new Vector3(target.position.x, v.y, target.position.z),
                new Vector3(0, endValue, 0), duration, target);

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            new Tweener(() => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, target, true);

        public static Tweener DOScaleY(this Transform target, float endValue, float duration) =>
            new Tweener(() => target.localScale, v => target.localScale = new Vector3(target.localScale.x, v.y, target.localScale.z),
                new Vector3(0, endValue, 0), duration, target);
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static Pump pump;

        /// <summary>
        /// Ignores all its arguments and does nothing. Here the first tween creates the updating
        /// object, whereas DOTween's Init sets up that object and applies the given settings.
        /// </summary>
        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) { }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) =>
            new Tweener(() => getter(), v => setter(v), endValue, duration, null);

        public static Sequence Sequence() => new Sequence();

        internal static void Add(Tween tween)
        {
            if (pump == null)
            {
                pump = new GameObject("[DOTween]").AddComponent<Pump>();
                UnityEngine.Object.DontDestroyOnLoad(pump);
            }
            tweens.Add(tween);
        }

        internal sealed class Pump : MonoBehaviour
        {
            private void Update()
            {
                foreach (Tween tween in tweens.ToList())
                    if (!ReferenceEquals(tween.target, null) && tween.target == null)
                        tweens.Remove(tween);
                    else if (tween.Advance(Time.deltaTime))
                        tweens.Remove(tween);
            }
        }
    }
}
