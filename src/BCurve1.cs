/*
 * Straight-line (first-order Bezier) curve between two transforms, drawn in the Scene view as
 * magenta segments with green spheres on both endpoints.
 */
using UnityEngine;

public class BCurve1 : AbstractBCurve {
	public Transform p0;
	public Transform p1;
	
	public override Transform P0 {
		get {
			return p0;
		}
	}
	
	public override Transform P_Last {
		get {
			return p1; 
		}
	}
	
	/// <summary>
	/// Linear interpolation: t 0.5 gives the midpoint of p0 and p1.
	/// </summary>
	public override Vector3 GetCurvePoint(float t){
		return ((1-t) * p0.position + t * p1.position);
	}
	
	void OnDrawGizmos(){
		Gizmos.color = Color.magenta;
		DrawBezier();
		DrawCPs();
	}
	
	void DrawCPs(){
		Gizmos.color = Color.green;
		DrawCP(p0.position);
		DrawCP(p1.position);
	}
	
	void DrawCP(Vector3 position){
		Gizmos.DrawWireSphere(position, 0.1f);
	}
}
