// Stand-in for the DOTween tweening plug-in (DG.Tweening): tweens that interpolate from the value at
// their first update to the end value, advanced each frame by a behaviour kept across scene loads.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public class Tween
	{
		internal UnityEngine.Object target;
		internal Func<Vector3> getter;
		internal Action<Vector3> setter;
		internal Vector3 from, to;
		internal float duration, elapsed;
		internal bool captured, paused, complete;
		internal TweenCallback onComplete;

		public bool IsPlaying() => !paused && !complete;
		public void TogglePause() => paused = !paused;

		public void Restart()
		{
			if (captured) setter(from);
			elapsed = 0f;
			paused = complete = false;
			DOTween.Add(this);
		}

		public Tween OnComplete(TweenCallback action)
		{
			onComplete = action;
			return this;
		}

		/// <summary>Advances the tween; true once it is complete or its target is destroyed.</summary>
		internal bool Step(float dt)
		{
			if (!target) return true;
			if (paused) return false;
			if (!captured)
			{
				from = getter();
				captured = true;
			}
			elapsed += dt;
			float k = duration > 0f ? Math.Min(1f, elapsed / duration) : 1f;
			setter(from + (to - from) * k);
			return complete = k >= 1f;
		}
	}

	public static class DOTween
	{
		static List<Tween> tweens = new List<Tween>();
		static GameObject runner;

		internal static Tween To(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
		{
			var t = new Tween { target = target, getter = getter, setter = setter, to = endValue, duration = duration };
			Add(t);
			return t;
		}

		internal static void Add(Tween t)
		{
			if (!runner)
			{
				runner = new GameObject("[DOTween]");
				runner.AddComponent<DOTweenComponent>();
				UnityEngine.Object.DontDestroyOnLoad(runner);
			}
			if (!tweens.Contains(t)) tweens.Add(t);
		}

		public static int TogglePauseAll()
		{
			foreach (var t in tweens) t.TogglePause();
			return tweens.Count;
		}

		public static int PlayAll()
		{
			foreach (var t in tweens) t.paused = false;
			return tweens.Count;
		}

		internal static int Kill(UnityEngine.Object target) => tweens.RemoveAll(t => t.target == target);

		internal static void Update(float dt)
		{
			foreach (var t in tweens.ToArray())
			{
				if (!t.Step(dt)) continue;
				tweens.Remove(t);
				if (t.complete) t.onComplete?.Invoke();
			}
		}
	}

	class DOTweenComponent : MonoBehaviour
	{
		void Update() => DOTween.Update(Time.deltaTime);
	}

	public static class ShortcutExtensions
	{
		public static int DOKill(this Component target) => DOTween.Kill(target);

		public static Tween DOFade(this Material target, float endValue, float duration) =>
			DOTween.To(target.owner, () => new Vector3(target.color.a, 0f), v => target.color = new Color(target.color.r, target.color.g, target.color.b, v.x), new Vector3(endValue, 0f), duration);

		public static Tween DOScale(this Transform target, Vector3 endValue, float duration) =>
			DOTween.To(target, () => target.localScale, v => target.localScale = v, endValue, duration);

		public static Tween DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
			DOTween.To(target, () => target.position, v => target.position = v, endValue, duration);

		public static Tween DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
			DOTween.To(target, () => new Vector3(target.position.y, 0f), v => target.position = new Vector3(target.position.x, v.x, target.position.z), new Vector3(endValue, 0f), duration);
	}
}
