/*
 * Quadratic Bezier over three transforms, with p0 and p2 as endpoints and p1 pulling the curve;
 * gizmos draw the curve, both control lines and the points.
 */
using UnityEngine;

public class BCurve2 : AbstractBCurve {
	public Transform p0;
	public Transform p1;
	public Transform p2;
	
	public override Transform P0 {
		get {
			return p0;
		}
	}
	
	public override Transform P_Last {
		get {
			return p2; 
		}
	}
	
	public override Vector3 GetCurvePoint(float t){
		// The weights (1-t)², 2t(1-t) and t² always sum to 1; at t 0.5 they are 0.25, 0.5 and
		// 0.25.
		return ((1-t) * (1-t) * p0.position + 2*t*(1-t) * p1.position + t*t * p2.position);
	}
	
	void OnDrawGizmos(){
		Gizmos.color = Color.magenta;
		DrawBezier();
		
		Gizmos.color = Color.black;
		Gizmos.DrawLine(p0.position, p1.position);
		Gizmos.DrawLine(p2.position, p1.position);
		
		DrawCPs();
	}
	
	void DrawCPs(){
		Gizmos.color = Color.green;
		DrawCP(p0.position);
		DrawCP(p2.position);
		
		Gizmos.color = Color.yellow;
		DrawCP(p1.position);
	}
	
	void DrawCP(Vector3 position){
		Gizmos.DrawWireSphere(position, 0.1f);
	}
}
