/*
 * Moves this object along a Bezier curve between the curve parameters minPosition and maxPosition,
 * eased by Easer, one step per frame while enabled. With resetOnEnable, enabling jumps back to the
 * start end, which is maxPosition when reversed. Reaching the far end snaps there, disables the
 * component and raises MoveDone. Begin reuses or adds the component and starts it on a given
 * curve.
 */
using UnityEngine;
using System;

public class MoveOnBCurve : MonoBehaviour {
	
	#region FIELDS
	
	public float speed = 1f;
	public EaserEase easeType = EaserEase.QuadOut;
	public AbstractBCurve bCurve;
	
	public bool automaticallyStart = true;
	public bool resetOnEnable = true;
	
	public float minPosition = 0f;
	public float maxPosition = 1f;
	[SerializeField()]
	private float curvePos;
	
	public bool reversed = false;
	
	private float t = 0; //position in count [0;1]
	
	private Transform myTr;
	private Transform MyTr {
		get {
			if(myTr == null){myTr = this.transform;}
			return myTr;
		}
	}
	
	private float distance = 1f;
	
	public float CurvePos {
		get {
			return curvePos;
		}
		set {
			if(bCurve != null){
				curvePos = value;
				MyTr.position = bCurve.GetCurvePoint(curvePos);
			}
		}
	}
	
	#endregion
	
	#region EVENTS
	
	public event Action MoveDone;
	
	#endregion
	
	#region MONOBEHAVIOUR FUNCTIONS
	
	void Start(){
		this.enabled = automaticallyStart;
	}
	
	void OnEnable(){
		if(resetOnEnable)
			Reset();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Progress is divided by the parameter span, so for span 0.5 and speed 1, t advances twice
		// as fast as tpf accumulates.
		if(reversed)
			t -= Services.GameTime.tpf * speed / distance;
		else
			t += Services.GameTime.tpf * speed / distance;
		
		t = Mathf.Clamp01(t);
		CurvePos = Easer.Ease(this.easeType, minPosition, maxPosition, t);
		
		if(reversed){
			if(t <= 0){ //reached end position
				CurvePos = minPosition;
				this.enabled = false;
				if(MoveDone != null){
					MoveDone();
				}
			}
		}else{ //not reversed
			if(t >= 1){ //reached end position
				CurvePos = maxPosition;
				this.enabled = false;
				if(MoveDone != null){
					MoveDone();
				}
			}
		}
	}
	
	#endregion
	
	#region OTHER FUNCTIONS
	
	private void Reset(){
		t = (reversed)?1:0;
		// The span is the divisor in Update, so it is clamped to 0.001 at least; any span over 1
		// is treated as 1.
		distance = Mathf.Clamp(maxPosition - minPosition, 0.001f, 1f);
		
		CurvePos = (reversed)? maxPosition : minPosition;
	}
	
	public void PreviewCalculation(){
		// Maps the serialized curvePos back to a 0..1 fraction and eases it again, giving a
		// preview position.
		float t = (curvePos - minPosition) / (maxPosition - minPosition);
		CurvePos = Easer.Ease(this.easeType, minPosition, maxPosition, t);
	}
	
	//---
	
	public static MoveOnBCurve Begin(GameObject go, AbstractBCurve bCurve){
		MoveOnBCurve mbc = go.GetComponent<MoveOnBCurve>();
		if(mbc == null){
			mbc = go.AddComponent<MoveOnBCurve>();
		}
		mbc.bCurve = bCurve;
		mbc.enabled = true;
		return mbc;
	}
	
	#endregion
}
