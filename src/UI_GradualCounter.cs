/*
 * Shows a number on a UI Text and, while Animate is on, eases from the displayed value to a new
 * one over several frames instead of jumping. Setting Value starts the animation by enabling the
 * component. Update advances t by gradualSpeed per unit of Services.GameTime.tpf and disables
 * itself once t reaches 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[RequireComponent(typeof(Text))]
public class UI_GradualCounter : MonoBehaviour {
	
	private Text label;
	private Text Label {
		get {
			if(label == null){
				label = GetComponent<Text>();
			}
			return label;
		}
	}
	
	/// <summary>
	/// Start value for comparisons, so the first value set that differs from it updates the label.
	/// </summary>
	private float valueIntern = -999.9f;
	private float ValueIntern {
		get {
			return this.valueIntern;
		}
		set {
			if(value != valueIntern){
				valueIntern = value;
				if(LabelRoundedToInt){
					Label.text = "" + Mathf.RoundToInt(valueIntern);
				}else{
					Label.text = String.Format("{0:N2}", valueIntern);
				}
			}
		}
	}
	
	//-----------
	private float startValue;
	private float endValue;
	
	private float t;
	public float gradualSpeed = 1f;
	public EaserEase easeType = EaserEase.QuadIn;
	
	//-----------
	public bool Animate { get; set;}
	public bool LabelRoundedToInt { get; set;}
	
	public float Value {
		get{
			return ValueIntern;
		}set{
			if(value != ValueIntern){
				if(Animate){
					startValue = ValueIntern;
					endValue = value;
					t = 0f;
					this.enabled = true;
				}else{
					this.ValueIntern = value;
				}
				
				
			}
		}
	}
	
	void Start () {
		Animate = true;
		this.enabled = false;
	}
	
	void Update () {
		
		t += Services.GameTime.tpf * gradualSpeed;
		ValueIntern = Easer.Ease(easeType, startValue, endValue, t);
		if(t >= 1f){
			t = 0f;
			ValueIntern = endValue;
			this.enabled = false;
		}
	}
}
