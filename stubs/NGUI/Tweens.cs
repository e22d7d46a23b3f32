// Stand-in for NGUI's tweens (UITweener, TweenColor, TweenPosition): Play(forward) runs in Update
// toward `to` (forward) or `from` over the duration, in unscaled time; Reset() puts the start value back.
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public float duration = 1f;
	float factor;
	bool forward = true;
	bool playing;

	public void Play(bool forward) {
		this.forward = forward;
		playing = true;
		enabled = true;
	}

	public void Reset() {
		factor = forward ? 0f : 1f;
		Sample(factor);
	}

	void Update() {
		if (!playing) return;
		// NGUI's tweens ignore the time scale by default, so they also run while the game is paused.
		float step = duration > 0f ? Engine.FrameTime / duration : 1f;
		factor = Mathf.Clamp01(factor + (forward ? step : -step));
		Sample(factor);
		if (factor == (forward ? 1f : 0f)) playing = false;
	}

	protected abstract void Sample(float factor);
}

public class TweenColor : UITweener {
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void Sample(float factor) {
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.color = Color.Lerp(from, to, factor);
	}
}

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor) {
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}
