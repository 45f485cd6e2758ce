// Stand-in for the tween library (DG.Tweening): a colour goes in a straight line to its end value
// over simulated time, one step a frame, then the completion callback runs.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public class Tweener
	{
		internal Action onComplete;

		public Tweener OnComplete(Action action)
		{
			onComplete = action;
			return this;
		}
	}

	public static class DOTween
	{
		public static Tweener To(Func<Color> getter, Action<Color> setter, Color endValue, float duration)
		{
			var tween = new Tweener();
			Color start = getter();
			float elapsed = 0f;
			Action tick = null;
			tick = () => {
				elapsed += Time.deltaTime;
				setter(elapsed >= duration ? endValue : Color.Lerp(start, endValue, elapsed / duration));
				if (elapsed < duration) return;
				Engine.Tick -= tick;
				if (tween.onComplete != null) tween.onComplete();
			};
			Engine.Tick += tick;
			return tween;
		}
	}
}
