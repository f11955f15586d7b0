// Stand-in for the DOTween plug-in (DG.Tweening): tweens that really move and rotate transforms
// over simulated time, with delays, loops (Yoyo), eases, kill by target or id, and the
// DOTweenAnimation component played by id.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, InOutSine, OutQuad, InQuad, OutBack }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public class Tween
    {
        internal object target;
        internal object id;
        internal float duration, delay, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease;
        internal bool started, killed, paused;
        internal Action begin;
        internal Action<float> apply;
        internal Action onComplete;

        public Tween SetDelay(float d) { delay = d; return this; }
        public Tween SetLoops(int count, LoopType type) { loops = count; loopType = type; return this; }
        public Tween SetLoops(int count) { loops = count; return this; }
        public Tween SetEase(Ease e) { ease = e; return this; }
        public Tween SetId(object i) { id = i; return this; }
        public Tween OnComplete(Action action) { onComplete = action; return this; }
        public void Kill() { killed = true; }

        internal bool Step(float dt)
        {
            if (killed) return false;
            UnityEngine.Object unityTarget = target as UnityEngine.Object;
            if (!ReferenceEquals(unityTarget, null) && unityTarget == null) return false;
            if (paused) return true;
            elapsed += dt;
            if (elapsed < delay) return true;
            if (!started) { started = true; if (begin != null) begin(); }
            float run = elapsed - delay;
            bool finished = loops >= 0 && run >= duration * Math.Max(loops, 1);
            if (finished) run = duration * Math.Max(loops, 1);
            int loop = duration <= 0 ? 0 : (int)(run / duration);
            float t = duration <= 0 ? 1f : (run - loop * duration) / duration;
            if (finished) { loop = Math.Max(loops, 1) - 1; t = 1f; }
            // LoopType.Incremental plays like Restart in this stub, whereas in DOTween each
            // Incremental loop carries on from where the last one ended.
            if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1f - t;
            apply(Eased(t));
            if (finished) { if (onComplete != null) onComplete(); return false; }
            return true;
        }

        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutSine: return -(float)(Math.Cos(Math.PI * t) - 1) / 2f;
                case Ease.InQuad: return t * t;
                // Ease.OutBack falls through to the OutQuad curve here, so it never overshoots the
                // end value as DOTween's OutBack does.
                default: return 1 - (1 - t) * (1 - t);
            }
        }
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static bool hooked;

        internal static Tweener Add(object target, float duration, Action begin, Action<float> apply)
        {
            if (!hooked) { hooked = true; Engine.frameHooks.Add(() => Update(Time.deltaTime)); }
            Tweener tw = new Tweener { target = target, duration = duration, begin = begin, apply = apply };
            tweens.Add(tw);
            return tw;
        }

        static void Update(float dt)
        {
            foreach (Tween tw in tweens.ToArray()) if (!tw.Step(dt)) tweens.Remove(tw);
        }

        /// <summary>
        /// complete is ignored: tweens stop where they stand, while DOTween with complete true
        /// first sends them to their end and runs OnComplete.
        /// </summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (Tween tw in tweens.ToArray())
                if (Equals(tw.target, targetOrId) || Equals(tw.id, targetOrId)) { tw.killed = true; tweens.Remove(tw); n++; }
            return n;
        }

        public static int Play(object targetOrId)
        {
            int n = 0;
            foreach (Tween tw in tweens) if (Equals(tw.target, targetOrId) || Equals(tw.id, targetOrId)) { tw.paused = false; n++; }
            foreach (GameObject go in Engine.AllObjects())
                foreach (DOTweenAnimation anim in go.GetComponents<DOTweenAnimation>())
                    if (anim.id == targetOrId as string) { anim.DOPlay(); n++; }
            return n;
        }

        internal static float Angle(float from, float to, float t)
        {
            float delta = ((to - from) % 360f + 540f) % 360f - 180f;
            return from + delta * t;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// mode is ignored: each axis turns the short way through Angle, so a target a full turn
        /// away gives no rotation, unlike DOTween's FastBeyond360.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform tr, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 from = Vector3.zero;
            return DOTween.Add(tr, duration, () => from = tr.localEulerAngles,
                t => tr.localRotation = Quaternion.Euler(DOTween.Angle(from.x, endValue.x, t), DOTween.Angle(from.y, endValue.y, t), DOTween.Angle(from.z, endValue.z, t)));
        }

        public static Tweener DORotate(this Transform tr, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 from = Vector3.zero;
            return DOTween.Add(tr, duration, () => from = tr.eulerAngles,
                t => tr.rotation = Quaternion.Euler(DOTween.Angle(from.x, endValue.x, t), DOTween.Angle(from.y, endValue.y, t), DOTween.Angle(from.z, endValue.z, t)));
        }

        /// <summary>
        /// snapping is ignored here, while DOTween rounds the value to whole numbers when it is
        /// true.
        /// </summary>
        public static Tweener DOLocalMoveX(this Transform tr, float endValue, float duration, bool snapping = false)
        {
            float from = 0;
            return DOTween.Add(tr, duration, () => from = tr.localPosition.x,
                t => tr.localPosition = new Vector3(Mathf.Lerp(from, endValue, t), tr.localPosition.y, tr.localPosition.z));
        }

        public static Tweener DOLocalMoveY(this Transform tr, float endValue, float duration, bool snapping = false)
        {
            float from = 0;
            return DOTween.Add(tr, duration, () => from = tr.localPosition.y,
                t => tr.localPosition = new Vector3(tr.localPosition.x, Mathf.Lerp(from, endValue, t), tr.localPosition.z));
        }

        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
    }

    /// <summary>A tween set up on an object in the editor; this one shakes its transform's position.</summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        public string id = "";
        public float duration = 0.5f;
        public float strength = 0.3f;
        public bool isPlaying;

        public void DOPlay()
        {
            Vector3 rest = transform.localPosition;
            isPlaying = true;
            Debug.Log("DOTweenAnimation " + id + " plays on " + name);
            Tween tw = DOTween.Add(transform, duration, null, t =>
                transform.localPosition = t >= 1f ? rest : rest + new Vector3(UnityEngine.Random.Range(-strength, strength), UnityEngine.Random.Range(-strength, strength), 0));
            tw.OnComplete(() => isPlaying = false);
        }

        public void DOPlayById(string playId)
        {
            foreach (DOTweenAnimation anim in GetComponents<DOTweenAnimation>()) if (anim.id == playId) anim.DOPlay();
        }
    }
}
