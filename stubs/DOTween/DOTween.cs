// Stand-in for DOTween: each tween moves its value over the simulated frames (every ease is
// linear), OnComplete runs once at its end; sequences, loops and DOKill.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc, InOutCirc, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal object target;
        internal float duration, elapsed;
        internal int loops = 1, loopsDone;
        internal LoopType loopType;
        internal bool killed, begun, completed;
        internal TweenCallback onComplete;
        internal Action begin;
        internal Action<float> apply;

        internal Tween() { DOTween.active.Add(this); }

        public void Kill(bool complete = false)
        {
            if (killed) return;
            // Kill(true) here applies the end value but runs no OnComplete for this tween; DOTween
            // completes the tween first, which fires OnComplete.
            if (complete) Goto(duration);
            killed = true;
        }

        /// <summary>Sets the tween to a time within one loop; runs OnComplete once at the end.</summary>
        internal virtual void Goto(float t)
        {
            if (!begun) { begun = true; begin?.Invoke(); }
            float p = duration <= 0 ? 1 : Math.Clamp(t / duration, 0, 1);
            if (loopType == LoopType.Yoyo && loopsDone % 2 == 1) p = 1 - p;
            apply?.Invoke(p);
        }

        internal void Tick(float dt)
        {
            if (killed || completed) return;
            if (target is UnityEngine.Object o && o == null) { killed = true; return; }
            elapsed += dt;
            Goto(Math.Min(elapsed, duration));
            if (elapsed < duration) return;
            loopsDone++;
            // Incremental loops simply restart here; DOTween offsets each further loop by the
            // start-to-end change.
            if (loops < 0 || loopsDone < loops) { elapsed -= Math.Max(duration, dt); return; }
            completed = true;
            onComplete?.Invoke();
            killed = true;
        }
    }

    public class Tweener : Tween { }

    public sealed class Sequence : Tween
    {
        readonly List<(float at, Tween tween, TweenCallback callback)> items = new List<(float, Tween, TweenCallback)>();
        readonly HashSet<int> fired = new HashSet<int>();
        float lastStart;

        internal Sequence Add(float at, Tween t, TweenCallback cb)
        {
            if (t != null) DOTween.active.Remove(t);
            items.Add((at, t, cb));
            duration = Math.Max(duration, at + (t == null ? 0 : t.duration * Math.Max(1, t.loops)));
            return this;
        }
        public Sequence Append(Tween t) { lastStart = duration; return Add(duration, t, null); }
        public Sequence Join(Tween t) => Add(lastStart, t, null);
        public Sequence AppendCallback(TweenCallback cb) => Add(duration, null, cb);

        internal override void Goto(float t)
        {
            for (int i = 0; i < items.Count; i++)
            {
                var (at, tween, cb) = items[i];
                if (t < at || (tween == null && fired.Contains(i))) continue;
                if (tween == null) { fired.Add(i); cb(); continue; }
                if (tween.killed || tween.completed) continue;
                // A nested tween plays only one loop here, though its loops still lengthen the
                // sequence; DOTween plays every loop.
                tween.Goto(Math.Min(t - at, tween.duration));
                if (t - at >= tween.duration) { tween.completed = true; tween.onComplete?.Invoke(); }
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();

        /// <summary>Moves every running tween on by one frame (the host calls it each frame).</summary>
        public static void Tick(float dt)
        {
            foreach (var t in active.ToList()) t.Tick(dt);
            active.RemoveAll(t => t.killed);
        }
        public static Sequence Sequence() => new Sequence();
        public static int Kill(object target, bool complete = false)
        {
            var found = active.Where(t => Equals(t.target, target) && !t.killed).ToList();
            foreach (var t in found) t.Kill(complete);
            return found.Count;
        }
        public static void KillAll() { foreach (var t in active) t.killed = true; active.Clear(); }

        public static Tweener To(Func<float> getter, Action<float> setter, float end, float duration, object target = null)
        {
            float from = 0;
            return new Tweener { target = target, duration = duration, begin = () => from = getter(), apply = p => setter(from + (end - from) * p) };
        }
        public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 end, float duration, object target = null)
        {
            Vector3 from = default;
            return new Tweener { target = target, duration = duration, begin = () => from = getter(), apply = p => setter(from + (end - from) * p) };
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// The ease is ignored, so every tween is linear; DOTween's default ease is OutQuad.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops; t.loopType = loopType;
            return t;
        }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T Play<T>(this T t) where T : Tween => t;
    }

    public static class ShortcutExtensions
    {
        static Tweener Move(Transform tr, Vector3 end, float d, bool local) => local
            ? DOTween.To(() => tr.localPosition, v => tr.localPosition = v, end, d, tr)
            : DOTween.To(() => tr.position, v => tr.position = v, end, d, tr);

        /// <summary>
        /// snapping is ignored here; when it is true, DOTween rounds the moved values to whole
        /// numbers.
        /// </summary>
        public static Tweener DOMove(this Transform t, Vector3 end, float duration, bool snapping = false) => Move(t, end, duration, false);
        public static Tweener DOMoveX(this Transform t, float x, float duration, bool snapping = false) => DOTween.To(() => t.position.x, v => t.position = new Vector3(v, t.position.y, t.position.z), x, duration, t);
        public static Tweener DOMoveY(this Transform t, float y, float duration, bool snapping = false) => DOTween.To(() => t.position.y, v => t.position = new Vector3(t.position.x, v, t.position.z), y, duration, t);
        public static Tweener DOLocalMove(this Transform t, Vector3 end, float duration, bool snapping = false) => Move(t, end, duration, true);
        public static Tweener DOLocalMoveY(this Transform t, float y, float duration, bool snapping = false) => DOTween.To(() => t.localPosition.y, v => t.localPosition = new Vector3(t.localPosition.x, v, t.localPosition.z), y, duration, t);
        public static Tweener DOScale(this Transform t, Vector3 end, float duration) => DOTween.To(() => t.localScale, v => t.localScale = v, end, duration, t);
        public static Tweener DOScale(this Transform t, float end, float duration) => t.DOScale(Vector3.one * end, duration);
        /// <summary>
        /// Lerps Euler angles, so a turn from 350° to 10° goes back through 180°; DOTween
        /// interpolates quaternions.
        /// </summary>
        public static Tweener DORotateQuaternion(this Transform t, Quaternion end, float duration) =>
            DOTween.To(() => t.localRotation.eulerAngles, v => t.localRotation = Quaternion.Euler(v), end.eulerAngles, duration, t);
        /// <summary>
        /// A sine swing along strength that fades linearly, with vibrato setting the number of
        /// swings. randomness, fadeOut and snapping are ignored, whereas DOTween shakes in random
        /// directions.
        /// </summary>
        public static Tweener DOShakePosition(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            Vector3 from = default;
            return new Tweener
            {
                target = t, duration = duration, begin = () => from = t.localPosition,
                apply = p => t.localPosition = p >= 1 ? from : from + strength * (float)(Math.Sin(p * vibrato * 2 * Math.PI) * (1 - p)),
            };
        }
        /// <summary>Follows the path through its points (straight segments).</summary>
        public static Tweener DOPath(this Transform t, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            // pathType, pathMode and resolution are ignored, so a CatmullRom path is also walked
            // in straight lines, where DOTween curves it.
            var points = new List<Vector3>();
            return new Tweener
            {
                target = t, duration = duration,
                begin = () => { points.Add(t.position); points.AddRange(path); },
                apply = p =>
                {
                    float f = p * (points.Count - 1);
                    int i = Math.Min((int)f, points.Count - 2);
                    t.position = i < 0 ? points[0] : Vector3.Lerp(points[i], points[i + 1], f - i);
                },
            };
        }
        public static Tweener DOFade(this Graphic g, float end, float duration) =>
            DOTween.To(() => g.color.a, a => g.color = new Color(g.color.r, g.color.g, g.color.b, a), end, duration, g);
        public static Tweener DOFade(this CanvasGroup g, float end, float duration) => DOTween.To(() => g.alpha, a => g.alpha = a, end, duration, g);
        public static Tweener DOFade(this SpriteRenderer g, float end, float duration) =>
            DOTween.To(() => g.color.a, a => g.color = new Color(g.color.r, g.color.g, g.color.b, a), end, duration, g);
        public static int DOKill(this Component c, bool complete = false) => DOTween.Kill(c, complete);
    }
}

namespace DG.Tweening.Core.Easing
{
    public static class EaseManager
    {
        /// <summary>
        /// Gives the linear fraction whatever the ease; DOTween evaluates the ease curve.
        /// </summary>
        public static float Evaluate(Ease ease, float time, float duration) => duration <= 0 ? 1 : time / duration;
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct PathOptions { }
}
