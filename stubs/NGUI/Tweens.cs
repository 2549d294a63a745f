// Stand-in for the NGUI plug-in's tweens: UITweener (eased progress over a duration, run each frame)
// and TweenScale (localScale from its value at Begin to the target).
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }

	public Method method = Method.Linear;
	public float duration = 1f;

	protected float mFactor;

	protected void Update()
	{
		mFactor = duration > 0f ? Mathf.Clamp01(mFactor + Time.deltaTime / duration) : 1f;
		Sample(Ease(mFactor));
		if (mFactor >= 1f) enabled = false;
	}

	float Ease(float t)
	{
		switch (method)
		{
			case Method.EaseIn: return 1f - Mathf.Cos(t * Mathf.PI * 0.5f);
			case Method.EaseOut: return Mathf.Sin(t * Mathf.PI * 0.5f);
			case Method.EaseInOut: return t >= 1f ? 1f : t - Mathf.Sin(t * Mathf.PI * 2f) / (Mathf.PI * 2f);
			default: return t;
		}
	}

	protected abstract void Sample(float factor);
}

public class TweenScale : UITweener
{
	public Vector3 from;
	public Vector3 to;

	// Tweens go's localScale to scale over duration seconds (at once when duration <= 0).
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tw = go.GetComponent<TweenScale>();
		if (tw == null) tw = go.AddComponent<TweenScale>();
		tw.from = go.transform.localScale;
		tw.to = scale;
		tw.duration = duration;
		tw.mFactor = 0f;
		tw.enabled = true;
		if (duration <= 0f) { tw.Sample(1f); tw.enabled = false; }
		return tw;
	}

	protected override void Sample(float factor)
	{
		transform.localScale = from + (to - from) * factor;
	}
}
