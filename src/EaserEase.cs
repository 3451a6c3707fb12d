/// <summary>
/// Names the curves Easer supports; QuadOut and EaseOutQuad give the same curve.
/// </summary>
public enum EaserEase {
	QuadIn,
	QuadOut,
	EaseOutQuad,
	EaseOutCirc
}
