// Small working replacement for DOTween (DG.Tweening), not the library: only the members the game's
// scripts call. A tween is a component on the moved object, run by the engine stand-in's frames.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutQuad
    }

    public class Tweener : MonoBehaviour
    {
        internal float endValue;
        internal float duration;
        float startValue;
        float elapsed;
        Ease ease;

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        void Start()
        {
            startValue = transform.position.y;
        }

        void Update()
        {
            if (elapsed >= duration) return;
            elapsed = Math.Min(elapsed + Time.deltaTime, duration);
            float t = elapsed / duration;
            if (ease == Ease.OutQuad) t = t * (2 - t);
            var position = transform.position;
            position.y = elapsed < duration ? startValue + (endValue - startValue) * t : endValue;
            transform.position = position;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            var tween = target.gameObject.AddComponent<Tweener>();
            tween.endValue = endValue;
            tween.duration = duration;
            return tween;
        }
    }
}
