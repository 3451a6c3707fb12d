/*
 * Cubic Bezier over four transforms, with p0 and p3 as endpoints and p1, p2 as handles; gizmos
 * draw the curve, each endpoint-to-handle line and the points.
 */
using UnityEngine;

public class BCurve3 : AbstractBCurve {
	public Transform p0;
	public Transform p1;
	public Transform p2;
	public Transform p3;
	
	public override Transform P0 {
		get {
			return p0;
		}
	}
	
	public override Transform P_Last {
		get {
			return p3; 
		}
	}
	
	public override Vector3 GetCurvePoint(float t){
		// Cubic Bernstein weights with coefficients 1, 3, 3, 1; at t 0.5 they are 0.125, 0.375,
		// 0.375 and 0.125.
		return ((1-t)*(1-t)*(1-t) * p0.position + 3*t*(1-t)*(1-t) * p1.position + 3*t*t*(1-t) * p2.position + t*t*t * p3.position);
	}
	
	void OnDrawGizmos(){
		Gizmos.color = Color.magenta;
		DrawBezier();
		
		Gizmos.color = Color.black;
		Gizmos.DrawLine(p0.position, p1.position);
		Gizmos.DrawLine(p3.position, p2.position);
		
		DrawCPs();
	}
	
	void DrawCPs(){
		Gizmos.color = Color.green;
		DrawCP(p0.position);
		DrawCP(p3.position);
		
		Gizmos.color = Color.yellow;
		DrawCP(p1.position);
		DrawCP(p2.position);
	}
	
	void DrawCP(Vector3 position){
		Gizmos.DrawWireSphere(position, 0.1f);
	}
}
