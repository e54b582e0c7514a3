// Stand-in for DG.Tweening (DOTween): move, scale and rotate tweens on a Transform that really
// interpolate over game time, driven by the engine's frames.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutQuart }

    public abstract class Tween
    {
        internal Transform target;
        internal float duration, elapsed;
        /// <summary>
        /// OutQuart is the default ease here. DOTween's own default ease is OutQuad unless its
        /// settings change it, so a tween with no SetEase slows down differently in this stub.
        /// </summary>
        internal Ease ease = Ease.OutQuart;
        internal int loops = 1;
        internal bool relative, started, finished;
        internal readonly TaskCompletionSource<bool> done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        internal abstract void Begin();
        internal abstract void Apply(float t);

        internal void Finish()
        {
            finished = true;
            done.TrySetResult(true);
        }
    }

    public sealed class Tweener : Tween
    {
        readonly Func<Vector3> get;
        readonly Action<Vector3> set;
        readonly Vector3 value;
        Vector3 from, to;

        internal Tweener(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 value, float duration)
        {
            this.target = target;
            this.get = get;
            this.set = set;
            this.value = value;
            this.duration = duration;
        }

        internal override void Begin()
        {
            from = get();
            to = relative ? from + value : value;
        }

        internal override void Apply(float t)
        {
            float k = ease == Ease.Linear ? t : 1f - (float)Math.Pow(1f - t, 4);
            set(Vector3.Lerp(from, to, k));
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        internal static Tweener Add(Tweener t)
        {
            tweens.Add(t);
            return t;
        }

        internal static void Clear() => tweens.Clear();

        internal static bool FinitePlaying() => tweens.Exists(t => t.loops >= 0);

        internal static void Update(float dt)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.target)
                {
                    Kill(t);
                    continue;
                }
                if (!t.started)
                {
                    t.started = true;
                    t.Begin();
                }
                t.elapsed += dt;
                if (t.elapsed < t.duration)
                {
                    t.Apply(t.elapsed / t.duration);
                    continue;
                }
                t.Apply(1f);
                if (t.loops < 0 || --t.loops > 0)
                {
                    t.elapsed = 0f;
                    t.Apply(0f);
                }
                else Kill(t);
            }
        }

        internal static int Kill(Transform target, bool complete)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
                if (t.target == target)
                {
                    if (complete)
                    {
                        if (!t.started) t.Begin();
                        t.Apply(1f);
                    }
                    Kill(t);
                    n++;
                }
            return n;
        }

        static void Kill(Tween t)
        {
            tweens.Remove(t);
            t.Finish();
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Add(new Tweener(target, () => target.position, v => target.position = v, endValue, duration));

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Add(new Tweener(target, () => target.localScale, v => target.localScale = v, endValue, duration));

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(Vector3.one * endValue, duration);

        /// <summary>
        /// The Euler angles are interpolated one component at a time, so a turn from 0 to 350
        /// degrees sweeps 350 degrees. DOTween's default RotateMode.Fast takes the shortest path
        /// instead.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Add(new Tweener(target, () => target.rotation.eulerAngles, v => target.rotation = Quaternion.Euler(v.x, v.y, v.z), endValue, duration));

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target.transform, complete);
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween { t.relative = isRelative; return t; }
    }

    public static class TweenExtensions
    {
        /// <summary>Ends when the tween completes or is killed.</summary>
        public static Task AsyncWaitForCompletion(this Tween t) => t.done.Task;
    }
}
