using UnityEngine;

public static class Easer {

	// Eases from 'from' to 'to' as t goes from 0 to 1 (t is clamped to 0..1).
	public static float Ease(EaserEase ease, float from, float to, float t){
		return from + (to - from) * Curve(ease, Mathf.Clamp01(t));
	}

	public static Vector3 EaseVector3(EaserEase ease, Vector3 from, Vector3 to, float t){
		return from + (to - from) * Curve(ease, Mathf.Clamp01(t));
	}

	private static float Curve(EaserEase ease, float t){
		switch(ease){
		case EaserEase.QuadIn:
			return t * t;
		case EaserEase.QuadOut:
		case EaserEase.EaseOutQuad:
			return t * (2f - t);
		case EaserEase.EaseOutCirc:
			return Mathf.Sqrt(1f - (t - 1f) * (t - 1f));
		default:
			return t;
		}
	}
}
