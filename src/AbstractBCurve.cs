/*
 * Base for Bezier curve components: subclasses supply endpoints and a point for each parameter t,
 * and DrawBezier turns that into a gizmo polyline of 20 straight segments.
 */
using UnityEngine;

public abstract class AbstractBCurve : MonoBehaviour, IBCurve {
	private int previewSegments = 20;
	
	public abstract Transform P0 { get;}
	public abstract Transform P_Last { get;}
	public abstract Vector3 GetCurvePoint(float t);
	
	protected void DrawBezier(){
		float currT = 0;
		float nextT = 0;
		for(int i=0; i<previewSegments; i++){
			nextT = currT + 1f / previewSegments;
			DrawBezierSegment(currT, nextT);
			currT = nextT;
		}
	}
	
	private void DrawBezierSegment(float t0, float t1){
		Gizmos.DrawLine(GetCurvePoint(t0), GetCurvePoint(t1));
	}
}
