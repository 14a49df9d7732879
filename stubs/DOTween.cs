// Stand-in for DOTween (DG.Tweening): tweens that move a transform's value linearly over their
// duration, frame by frame, in scaled time unless SetUpdate(true); sequences play their parts in turn.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal Func<Vector3> get;
        internal Action<Vector3> set;
        internal Func<Vector3, Vector3> to;
        internal float duration, elapsed;
        internal bool unscaled, snapping, started;
        internal TweenCallback onComplete;
        Vector3 from, end;

        // True when the tween has ended.
        internal virtual bool Step(float dt)
        {
            if (!started)
            {
                started = true;
                from = get();
                end = to(from);
            }
            elapsed += dt;
            // The value moves linearly with elapsed time, while a DOTween tween without SetEase
            // uses its default ease, OutQuad.
            var v = Vector3.Lerp(from, end, duration <= 0 ? 1 : elapsed / duration);
            set(snapping ? new Vector3(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z)) : v);
            if (elapsed < duration)
                return false;
            onComplete?.Invoke();
            return true;
        }
    }

    public class Tweener : Tween
    {
    }

    public class Sequence : Tween
    {
        readonly Queue<object> steps = new Queue<object>();

        public Sequence Append(Tween t)
        {
            DOTween.tweens.Remove(t);
            steps.Enqueue(t);
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            steps.Enqueue(callback);
            return this;
        }

        internal override bool Step(float dt)
        {
            while (steps.Count > 0)
            {
                if (steps.Peek() is Tween t)
                {
                    if (!t.Step(dt))
                        return false;
                    // Time left over when a part ends is dropped, so the next part gains nothing
                    // this frame; a DOTween sequence plays its parts on one timeline.
                    dt = 0;
                }
                else
                {
                    ((TweenCallback)steps.Peek())();
                }
                steps.Dequeue();
            }
            onComplete?.Invoke();
            return true;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        public static Sequence Sequence()
        {
            var s = new Sequence();
            tweens.Add(s);
            return s;
        }

        internal static void Step(float scaled, float unscaled)
        {
            foreach (var t in tweens.ToArray())
            {
                if (tweens.Contains(t) && t.Step(t.unscaled ? unscaled : scaled))
                    tweens.Remove(t);
            }
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener To(Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> to, float duration, bool snapping)
        {
            var t = new Tweener { get = get, set = set, to = to, duration = duration, snapping = snapping };
            DOTween.tweens.Add(t);
            return t;
        }

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
            => To(() => t.position, v => t.position = v, v => endValue, duration, snapping);

        /// <summary>
        /// Tweens the local Euler angles component by component, where DOTween's DORotate tweens
        /// the world rotation.
        /// </summary>
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration)
            => To(() => t.localEulerAngles, v => t.localEulerAngles = v, v => endValue, duration, false);

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
            => To(() => t.localPosition, v => t.localPosition = v, v => endValue, duration, snapping);

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false)
            => To(() => t.localPosition, v => t.localPosition = v, v => new Vector3(endValue, v.y, v.z), duration, snapping);

        // The anchored position is the local position here.
        public static Tweener DOAnchorPosX(this RectTransform t, float endValue, float duration, bool snapping = false)
            => t.DOLocalMoveX(endValue, duration, snapping);

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.unscaled = isIndependentUpdate;
            return t;
        }
    }
}
