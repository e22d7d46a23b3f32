// Stand-in for the iTween extension methods (MoveTo, MoveAdd, ShakePosition, ShakeRotation,
// FadeTo): each call adds a component that runs the tween after its delay over its time, then
// removes itself.
using System;
using UnityEngine;

public enum EaseType {
	linear,
	spring,
	easeInBounce,
	easeOutBounce
}

public static class iTweenExtensions {
	public static void MoveTo(GameObject target, Vector3 position, float time, float delay, EaseType easeType) {
		MoveTo(target, new Vector3[] { position }, time, delay, easeType);
	}

	/// <summary>Moves through the points of the path in order.</summary>
	public static void MoveTo(GameObject target, Vector3[] path, float time, float delay, EaseType easeType) {
		iTweenRunner runner = iTweenRunner.Add(target, time, delay, easeType);
		runner.onBegin = () => {
			Vector3[] points = new Vector3[path.Length + 1];
			points[0] = target.transform.position;
			Array.Copy(path, 0, points, 1, path.Length);
			// The path is straight segments with an equal share of t each; iTween itself moves
			// along a curve through the points.
			runner.onSample = t => target.transform.position = iTweenRunner.AlongPath(points, t);
		};
	}

	public static void MoveAdd(GameObject target, Vector3 amount, float time, float delay, EaseType easeType) {
		iTweenRunner runner = iTweenRunner.Add(target, time, delay, easeType);
		runner.onBegin = () => {
			Vector3 start = target.transform.position;
			runner.onSample = t => target.transform.position = start + amount * t;
		};
	}

	/// <summary>Shakes around the start position by up to the amount, shrinking to nothing.</summary>
	public static void ShakePosition(GameObject target, Vector3 amount, float time, float delay) {
		iTweenRunner runner = iTweenRunner.Add(target, time, delay, EaseType.linear);
		runner.onBegin = () => {
			Vector3 start = target.transform.localPosition;
			runner.onSample = t => target.transform.localPosition = t >= 1f ? start : start + Scale(UnityEngine.Random.insideUnitSphere, amount) * (1f - t);
		};
	}

	public static void ShakeRotation(GameObject target, Vector3 amount, float time, float delay) {
		iTweenRunner runner = iTweenRunner.Add(target, time, delay, EaseType.linear);
		runner.onBegin = () => {
			Quaternion start = target.transform.localRotation;
			runner.onSample = t => target.transform.localRotation = t >= 1f ? start : start * Quaternion.Euler(Scale(UnityEngine.Random.insideUnitSphere, amount) * (1f - t));
		};
	}

	/// <summary>Fades the alpha of the object's UIWidget, GUITexture or GUIText colour.</summary>
	public static void FadeTo(GameObject target, float alpha, float time, float delay) {
		// Only UIWidget, GUITexture and GUIText are faded here; iTween's FadeTo fades renderer
		// materials, GUITexture and GUIText and has no UIWidget case.
		iTweenRunner runner = iTweenRunner.Add(target, time, delay, EaseType.linear);
		runner.onBegin = () => {
			UIWidget widget = target.GetComponent<UIWidget>();
			GUITexture texture = target.GetComponent<GUITexture>();
			GUIText text = target.GetComponent<GUIText>();
			float start = widget != null ? widget.color.a : texture != null ? texture.color.a : text != null ? text.color.a : 0f;
			runner.onSample = t => {
				float a = Mathf.Lerp(start, alpha, t);
				if (widget != null) widget.color = new Color(widget.color.r, widget.color.g, widget.color.b, a);
				if (texture != null) texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, a);
				if (text != null) text.color = new Color(text.color.r, text.color.g, text.color.b, a);
			};
		};
	}

	static Vector3 Scale(Vector3 a, Vector3 b) {
		return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
	}
}

/// <summary>Runs one tween: waits for the delay, then samples it over the time, then removes itself.</summary>
public class iTweenRunner : MonoBehaviour {
	internal float time;
	internal float delay;
	internal EaseType easeType;
	internal Action onBegin;
	internal Action<float> onSample;
	float elapsed;

	internal static iTweenRunner Add(GameObject target, float time, float delay, EaseType easeType) {
		iTweenRunner runner = target.AddComponent<iTweenRunner>();
		runner.time = time;
		runner.delay = delay;
		runner.easeType = easeType;
		return runner;
	}

	void Update() {
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (onSample == null) onBegin();
		float t = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
		onSample(Ease(t));
		if (t >= 1f) Destroy(this);
	}

	float Ease(float t) {
		switch (easeType) {
		case EaseType.spring:
			return t >= 1f ? 1f : 1f - Mathf.Cos(t * Mathf.PI * 2.5f) * Mathf.Pow(1f - t, 2.2f);
		case EaseType.easeOutBounce:
			return Bounce(t);
		case EaseType.easeInBounce:
			return 1f - Bounce(1f - t);
		default:
			return t;
		}
	}

	static float Bounce(float t) {
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}

	internal static Vector3 AlongPath(Vector3[] points, float t) {
		if (t >= 1f) return points[points.Length - 1];
		float scaled = Mathf.Max(0f, t) * (points.Length - 1);
		int index = (int)scaled;
		return Vector3.Lerp(points[index], points[index + 1], scaled - index);
	}
}
