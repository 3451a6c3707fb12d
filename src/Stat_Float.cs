/*
 * Accumulates a float amount into a daily and an overall total. Both are loaded from the saver on
 * first access and saved under "Stats." plus the GameObject name. Each reset zeroes one total and
 * saves both.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Stat_Float : MonoBehaviour {

	private bool initialized = false;
	
	private ObscuredFloat value_daily = 0;
	private ObscuredFloat value_overall = 0;
	
	public float Daily{ 
		get{
			this.Initialize();
			return value_daily;
		}
	}
	public float Overall{ 
		get{ 
			this.Initialize();
			return value_overall;
		}
	}
	
	private void Initialize(){
		if (!this.initialized) {
			this.initialized = true;
			this.Load();
		}
	}
	
	/// <summary>
	/// Adds to both totals; for example, a stored daily 2.5 with Add(1.5) gives 4.0, and a negative
	/// amount lowers them.
	/// </summary>
	public void Add(float amount){
		this.Initialize ();
		
		value_daily += amount;
		value_overall += amount;
		
		Save ();
	}

	private void SM_ResetDaily(){
		this.Initialize ();

		value_daily = 0;

		Save ();
	}
	
	private void SM_ResetOverAll(){
		this.Initialize ();
		
		value_overall = 0;
		
		Save ();
	}

	private void Save(){
		
		BrivaVia.Lantelin.Saver.Lantelin.Save<float> (value_daily, "Stats." + gameObject.name + ".daily");
		
		BrivaVia.Lantelin.Saver.Lantelin.Save<float> (value_overall, "Stats." + gameObject.name + ".overall");
		
	}
	
	private void Load(){
		
		// Objects with the same GameObject name share these keys, including Stat_Bool objects with
		// that name.
		string url_daily = "Stats." + gameObject.name + ".daily";
		
		if (BrivaVia.Lantelin.Saver.Lantelin.Exists (url_daily)) {
			value_daily = BrivaVia.Lantelin.Saver.Lantelin.Load<float>(url_daily);
		}
		
		string url_overall = "Stats." + gameObject.name + ".overall";
		
		if (BrivaVia.Lantelin.Saver.Lantelin.Exists (url_overall)) {
			value_overall = BrivaVia.Lantelin.Saver.Lantelin.Load<float>(url_overall);
		}
	}
}
