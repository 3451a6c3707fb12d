/*
 * Quartic Bezier over five transforms, with p0 and p4 as endpoints and p1 to p3 as inner control
 * points; gizmos draw the curve, the full control polygon, green endpoints and yellow inner
 * points.
 */
using UnityEngine;

public class BCurve4 : AbstractBCurve {
	public Transform p0;
	public Transform p1;
	public Transform p2;
	public Transform p3;
	public Transform p4;
	
	public override Transform P0 {
		get {
			return p0;
		}
	}
	
	public override Transform P_Last {
		get {
			return p4; 
		}
	}
	
	public override Vector3 GetCurvePoint(float t){
		// Fourth-degree Bernstein weights with coefficients 1, 4, 6, 4, 1; at t 0.5 they are 1/16,
		// 4/16, 6/16, 4/16 and 1/16.
		return (	
			(1-t)*(1-t)*(1-t)*(1-t)		* p0.position +
			4 * t*(1-t)*(1-t)*(1-t)		* p1.position +
			6 * t*t*(1-t)*(1-t)			* p2.position +
			4 * t*t*t*(1-t)				* p3.position +
			t*t*t*t						* p4.position
		);
	}
	
	void OnDrawGizmos(){
		Gizmos.color = Color.magenta;
		DrawBezier();
		
		Gizmos.color = Color.black;
		Gizmos.DrawLine(p0.position, p1.position);
		Gizmos.DrawLine(p1.position, p2.position);
		Gizmos.DrawLine(p2.position, p3.position);
		Gizmos.DrawLine(p3.position, p4.position);
		
		DrawCPs();
	}
	
	void DrawCPs(){
		Gizmos.color = Color.green;
		DrawCP(p0.position);
		DrawCP(p4.position);
		
		Gizmos.color = Color.yellow;
		DrawCP(p1.position);
		DrawCP(p2.position);
		DrawCP(p3.position);
	}
	
	void DrawCP(Vector3 position){
		Gizmos.DrawWireSphere(position, 0.1f);
	}
}
