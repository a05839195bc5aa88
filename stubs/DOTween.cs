// Stand-in for DOTween (DG.Tweening): tweens and sequences that really interpolate over game time,
// advanced by a hidden DontDestroyOnLoad MonoBehaviour. A tween whose target is destroyed is dropped.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal float m_duration;
        internal float m_elapsed;
        internal int m_loops = 1;
        private readonly Object m_target;
        private readonly Action m_onStart;
        private readonly Action<float> m_apply;
        private bool m_started;

        internal Tween(Object target, float duration, Action onStart, Action<float> apply)
        {
            m_target = target;
            m_duration = duration;
            m_onStart = onStart;
            m_apply = apply;
            DOTween.Add(this);
        }

        internal virtual bool Dead
        {
            get { return (object)m_target != null && m_target == null; }
        }

        // Puts the tween at a time from its start; the start values are read on the first call.
        internal virtual void Goto(float time)
        {
            if (!m_started)
            {
                m_started = true;
                m_onStart();
            }
            m_apply(m_duration > 0 ? Math.Min(1, time / m_duration) : 1);
        }

        // True when the tween has finished.
        internal bool Advance(float deltaTime)
        {
            m_elapsed += deltaTime;
            if (m_loops < 0 && m_duration > 0 && m_elapsed >= m_duration)
            {
                Goto(m_duration);
                m_elapsed %= m_duration;
            }
            Goto(m_elapsed);
            return m_loops >= 0 && m_elapsed >= m_duration;
        }
    }

    public class Sequence : Tween
    {
        private readonly List<KeyValuePair<float, Tween>> m_items = new List<KeyValuePair<float, Tween>>();

        internal Sequence() : base(null, 0, () => { }, p => { })
        {
        }

        internal override bool Dead
        {
            get { return m_items.Any(item => item.Value.Dead); }
        }

        internal override void Goto(float time)
        {
            foreach (KeyValuePair<float, Tween> item in m_items.Where(item => time >= item.Key))
            {
                item.Value.Goto(time - item.Key);
            }
        }

        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.s_tweens.Remove(t);
            m_items.Add(new KeyValuePair<float, Tween>(atPosition, t));
            m_duration = Math.Max(m_duration, atPosition + t.m_duration);
            return this;
        }

        public Sequence Append(Tween t)
        {
            return Insert(m_duration, t);
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            return Append(new Tween(null, 0, () => callback(), p => { }));
        }

        public Sequence SetLoops(int loops)
        {
            m_loops = loops;
            return this;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> s_tweens = new List<Tween>();
        private static DOTweenComponent s_runner;

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        internal static void Add(Tween t)
        {
            if (s_runner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                go.m_hidden = true;
                s_runner = go.AddComponent<DOTweenComponent>();
                Object.DontDestroyOnLoad(go);
            }
            s_tweens.Add(t);
        }

        internal static Tween To(Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return new Tween(target, duration, () => start = getter(), p => setter(start + (endValue - start) * p));
        }
    }

    public class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            foreach (Tween t in DOTween.s_tweens.ToArray())
            {
                if (t.Dead || t.Advance(Time.deltaTime))
                {
                    DOTween.s_tweens.Remove(t);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.localPosition, v => target.localPosition = new Vector3(v.x, target.localPosition.y, target.localPosition.z), new Vector3(endValue, 0), duration);
        }

        public static Tween DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.localPosition, v => target.localPosition = new Vector3(target.localPosition.x, v.y, target.localPosition.z), new Vector3(0, endValue), duration);
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tween DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration);
        }

        public static Tween DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.To(target, () => new Vector3(target.color.a, 0), v => target.color = new Color(target.color.r, target.color.g, target.color.b, v.x), new Vector3(endValue, 0), duration);
        }

        public static Tween DOFillAmount(this Image target, float endValue, float duration)
        {
            return DOTween.To(target, () => new Vector3(target.fillAmount, 0), v => target.fillAmount = v.x, new Vector3(endValue, 0), duration);
        }
    }
}
