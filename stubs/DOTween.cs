// Stand-in for the DOTween library: only the members that the game's scripts call. Tweens start on
// the next frame and move as frames pass, run by one hidden MonoBehaviour.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear
    }

    public abstract class Tween
    {
        internal bool mPaused;
        internal bool mAutoKill = true;
        internal bool mInSequence;
        internal bool mKilled;

        internal abstract bool IsComplete { get; }

        /// <summary>
        /// Moves the tween on by seconds and gives back the seconds left over past its end.
        /// </summary>
        internal abstract float Step(float seconds);

        internal abstract void Rewind();

        public Tween SetAutoKill(bool autoKill)
        {
            mAutoKill = autoKill;
            return this;
        }

        public void Kill()
        {
            mKilled = true;
        }

        public void Pause()
        {
            mPaused = true;
        }

        public void Restart(bool includeDelay = true)
        {
            Rewind();
            mPaused = false;
        }
    }

    /// <summary>
    /// Takes its start value when it starts, then applies the part of its duration that is done.
    /// </summary>
    public class Tweener : Tween
    {
        private readonly float mDuration;
        private readonly System.Action mOnStart;
        private readonly System.Action<float> mApply;
        private float mTime;
        private bool mStarted;

        internal Tweener(float duration, System.Action onStart, System.Action<float> apply)
        {
            mDuration = duration;
            mOnStart = onStart;
            mApply = apply;
            DOTween.Add(this);
        }

        internal override bool IsComplete
        {
            get { return mTime >= mDuration; }
        }

        internal override float Step(float seconds)
        {
            if (!mStarted)
            {
                mStarted = true;
                mOnStart();
            }
            mTime += seconds;
            float left = System.Math.Max(0f, mTime - mDuration);
            mTime -= left;
            mApply(mDuration > 0f ? mTime / mDuration : 1f);
            return left;
        }

        internal override void Rewind()
        {
            mTime = 0f;
            mStarted = false;
        }
    }

    /// <summary>
    /// Plays its tweens one after another.
    /// </summary>
    public class Sequence : Tween
    {
        private readonly List<Tween> mTweens = new List<Tween>();
        private int mIndex;

        internal override bool IsComplete
        {
            get { return mIndex >= mTweens.Count; }
        }

        public Sequence Append(Tween tween)
        {
            tween.mInSequence = true;
            mTweens.Add(tween);
            return this;
        }

        internal override float Step(float seconds)
        {
            while (mIndex < mTweens.Count)
            {
                seconds = mTweens[mIndex].Step(seconds);
                if (!mTweens[mIndex].IsComplete)
                {
                    return 0f;
                }
                mIndex++;
            }
            return seconds;
        }

        internal override void Rewind()
        {
            mIndex = 0;
            mTweens.ForEach(tween => tween.Rewind());
        }
    }

    public static class DOTween
    {
        private static TweenRunner sRunner;

        public static Sequence Sequence()
        {
            Sequence sequence = new Sequence();
            Add(sequence);
            return sequence;
        }

        internal static void Add(Tween tween)
        {
            if (sRunner == null)
            {
                sRunner = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            }
            sRunner.mTweens.Add(tween);
        }
    }

    internal class TweenRunner : MonoBehaviour
    {
        internal readonly List<Tween> mTweens = new List<Tween>();

        void Update()
        {
            mTweens.RemoveAll(tween => tween.mKilled || tween.mInSequence || (tween.mAutoKill && tween.IsComplete));
            foreach (Tween tween in mTweens.ToArray())
            {
                if (!tween.mPaused && !tween.IsComplete)
                {
                    tween.Step(Time.deltaTime);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            // The scale moves linearly in this stub, unlike DOTween, whose default ease is
            // OutQuad.
            return new Tweener(duration, () => from = target.localScale, t => target.localScale = from + (endValue - from) * t);
        }

        /// <summary>
        /// Shakes the scale by up to strength, vibrato times a second, easing out when fadeOut,
        /// and ends at the scale it started from.
        /// </summary>
        public static Tweener DOShakeScale(this Transform target, float duration, float strength, int vibrato, float randomness, bool fadeOut)
        {
            Vector3 from = Vector3.zero;
            return new Tweener(duration, () => from = target.localScale, t =>
            {
                float amount = t >= 1f ? 0f : strength * (fadeOut ? 1f - t : 1f);
                // randomness is ignored: this stub moves all axes together along a sine, unlike
                // DOTween, which shakes in random directions.
                target.localScale = from + Vector3.one * (amount * (float)System.Math.Sin(t * duration * vibrato * 2f * System.Math.PI));
            });
        }
    }

    public static class DOVirtual
    {
        public static float EasedValue(float from, float to, float lifetimePercentage, Ease easeType)
        {
            // easeType is ignored, so every ease is linear here, unlike DOTween, which applies the
            // given ease curve.
            return from + (to - from) * lifetimePercentage;
        }
    }
}
