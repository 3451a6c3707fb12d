/*
 * A curve between two end transforms, sampled at parameter t by GetCurvePoint.
 */
using UnityEngine;

public interface IBCurve {
	Transform P0 { get;}
	Transform P_Last { get;}
	Vector3 GetCurvePoint(float t);
}
