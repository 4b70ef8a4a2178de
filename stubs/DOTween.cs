// Stand-in for DOTween: DOScaleX changes scale x evenly over its duration, a frame at a time.
using UnityEngine;

namespace DG.Tweening {
	public enum Ease { Linear }

	public class Tweener {
		public Tweener SetEase(Ease ease) { return this; }
	}

	public static class ShortcutExtensions {
		public static Tweener DOScaleX(this Transform target, float endValue, float duration) {
			float from = target.localScale.x, elapsed = 0;
			Engine.ticks.Add(() => {
				elapsed += Time.deltaTime;
				Vector3 s = target.localScale;
				s.x = from + (endValue - from) * Mathf.Clamp(elapsed / duration, 0, 1);
				target.localScale = s;
				return elapsed >= duration;
			});
			return new Tweener();
		}
	}
}
