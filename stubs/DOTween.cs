// Stand-in for DOTween (DG.Tweening): a tween moves or scales its Transform over the frames that
// MonoBehaviour.RunFrame runs, with its ease, and calls OnComplete at its end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only these two eases exist in this stub; DOTween's Ease has many more.
    /// </summary>
    public enum Ease
    {
        Linear,
        InOutCirc,
    }

    public class Tween
    {
        static List<Tween> running = new List<Tween>();
        Action<float> apply;
        float duration;
        float elapsed;
        /// <summary>
        /// An ease never set stays Linear in this stub, while DOTween's default ease is OutQuad.
        /// </summary>
        internal Ease ease;
        internal Action onComplete;
        Component target;

        internal Tween(Component target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            running.Add(this);
        }

        internal static void Step(float deltaTime)
        {
            foreach (Tween tween in running.ToArray())
            {
                tween.elapsed += deltaTime;
                float t = Math.Min(1f, tween.elapsed / tween.duration);
                if (tween.ease == Ease.InOutCirc)
                {
                    t = t < 0.5f ? (1 - MathF.Sqrt(1 - 4 * t * t)) / 2 : (MathF.Sqrt(1 - (2 - 2 * t) * (2 - 2 * t)) + 1) / 2;
                }
                tween.apply(t);
                if (tween.elapsed >= tween.duration)
                {
                    running.Remove(tween);
                    tween.onComplete?.Invoke();
                }
            }
        }

        internal static void Kill(Component target)
        {
            running.RemoveAll(tween => tween.target == target);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMove(this Transform transform, Vector3 endValue, float duration)
        {
            Vector3 start = transform.position;
            return new Tween(transform, duration, t => transform.position = Vector3.LerpUnclamped(start, endValue, t));
        }

        public static Tween DOScale(this Transform transform, float endValue, float duration)
        {
            Vector3 start = transform.localScale;
            return new Tween(transform, duration, t => transform.localScale = Vector3.LerpUnclamped(start, new Vector3(endValue, endValue, endValue), t));
        }

        /// <summary>
        /// Stops the target's running tweens without completing them.
        /// </summary>
        public static void DOKill(this Component target)
        {
            Tween.Kill(target);
        }

        public static Tween SetEase(this Tween tween, Ease ease)
        {
            tween.ease = ease;
            return tween;
        }

        /// <summary>
        /// Tweens play as soon as they are made.
        /// </summary>
        public static Tween Play(this Tween tween)
        {
            return tween;
        }

        public static Tween OnComplete(this Tween tween, Action action)
        {
            tween.onComplete = action;
            return tween;
        }
    }
}
