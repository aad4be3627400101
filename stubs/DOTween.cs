// Replacement for DOTween (DG.Tweening): tweens advance only in DOTween.ManualUpdate, linearly (eases are
// ignored); loops run as Yoyo, the only LoopType the project uses.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {

    public enum Ease { InOutSine, InOutExpo, OutBack, InBack }
    public enum LoopType { Yoyo }

    public class Tween {
        internal static readonly List<Tween> playing = new List<Tween>();
        internal object target;
        internal float duration;
        internal Action<float> apply;
        float _delay, _elapsed;
        int _loops = 1;
        Action _onComplete;

        public Tween SetLoops(int loops, LoopType loopType) {
            _loops = loops;
            return this;
        }

        public Tween SetEase(Ease ease) { return this; }

        public Tween SetDelay(float delay) {
            _delay = delay;
            return this;
        }

        public Tween OnComplete(Action action) {
            _onComplete = action;
            return this;
        }

        /// <summary>
        /// Only Play starts a tween in this stub, whereas DOTween plays tweens and sequences on
        /// creation by default.
        /// </summary>
        public Tween Play() {
            if (!playing.Contains(this)) {
                playing.Add(this);
            }
            return this;
        }

        public void Kill() { playing.Remove(this); }

        internal void update(float deltaTime) {
            _elapsed += deltaTime;
            var time = _elapsed - _delay;
            if (time < 0) {
                return;
            }
            int loop = duration > 0 ? (int)(time / duration) : int.MaxValue;
            if (_loops >= 0 && loop >= _loops) {
                apply(_loops % 2);
                Kill();
                if (_onComplete != null) {
                    _onComplete();
                }
                return;
            }
            var progress = time / duration - loop;
            apply(loop % 2 == 0 ? progress : 1 - progress);
        }
    }

    public class Sequence : Tween {
        readonly List<KeyValuePair<float, Action>> _callbacks = new List<KeyValuePair<float, Action>>();
        int _called;

        public Sequence() {
            apply = progress => {
                while (_called < _callbacks.Count && _callbacks[_called].Key <= progress * duration) {
                    _callbacks[_called++].Value();
                }
            };
        }

        public Sequence AppendInterval(float interval) {
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(Action callback) {
            _callbacks.Add(new KeyValuePair<float, Action>(duration, callback));
            return this;
        }
    }

    public static class DOTween {

        public static Tween To(Func<Color> getter, Action<Color> setter, Color endValue, float duration) {
            return to(null, getter, setter, duration, (from, p) => new Color(
                from.r + (endValue.r - from.r) * p, from.g + (endValue.g - from.g) * p,
                from.b + (endValue.b - from.b) * p, from.a + (endValue.a - from.a) * p));
        }

        public static Sequence Sequence() { return new Sequence(); }

        public static void ManualUpdate(float deltaTime, float unscaledDeltaTime) {
            foreach (var tween in Tween.playing.ToArray()) {
                if (Tween.playing.Contains(tween)) {
                    tween.update(deltaTime);
                }
            }
        }

        // The start value is read when the tween first updates, as DOTween does.
        internal static Tween to<T>(object target, Func<T> getter, Action<T> setter, float duration, Func<T, float, T> lerp) {
            var started = false;
            var from = default(T);
            return new Tween {
                target = target,
                duration = duration,
                apply = progress => {
                    if (!started) {
                        from = getter();
                        started = true;
                    }
                    setter(lerp(from, progress));
                }
            };
        }
    }

    public static class ShortcutExtensions {

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration) {
            return DOTween.to(target, () => target.localScale, v => target.localScale = v, duration, (from, p) => new Vector3(
                from.x + (endValue.x - from.x) * p, from.y + (endValue.y - from.y) * p, from.z + (endValue.z - from.z) * p));
        }

        /// <summary>
        /// Returns nothing here, while DOTween's DOKill returns how many tweens it killed.
        /// </summary>
        public static void DOKill(this Component target) {
            Tween.playing.RemoveAll(t => t.target == target);
        }
    }
}
