/*
 * Keeps a daily and an overall boolean flag, loaded from the saver on first use and stored under
 * keys built from the GameObject name. SetTrue sets both flags, while each reset method clears
 * one; every change saves both keys.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Stat_Bool : MonoBehaviour {

	private bool initialized = false;

	private ObscuredBool value_daily = false;
	private ObscuredBool value_overall = false;
	
	public bool Daily{ 
		get{
			this.Initialize();
			return value_daily;
		}
	}
	public bool Overall{ 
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

	public void SetTrue(){
		this.Initialize ();

		value_daily = true;
		value_overall = true;

		Save ();
	}

	private void SM_ResetDaily(){
		// Loading first matters because Save writes both keys. Without it, resetting one flag
		// could overwrite the other stored flag with its default false.
		this.Initialize ();

		value_daily = false;

		Save ();
	}

	private void SM_ResetOverAll(){
		this.Initialize ();

		value_overall = false;

		Save ();
	}

	private void Save(){
		
		BrivaVia.Lantelin.Saver.Lantelin.Save<bool> (value_daily, "Stats." + gameObject.name + ".daily");
		
		BrivaVia.Lantelin.Saver.Lantelin.Save<bool> (value_overall, "Stats." + gameObject.name + ".overall");
		
	}

	private void Load(){
		
		string url_daily = "Stats." + gameObject.name + ".daily";
		
		if (BrivaVia.Lantelin.Saver.Lantelin.Exists (url_daily)) {
			value_daily = BrivaVia.Lantelin.Saver.Lantelin.Load<bool>(url_daily);
		}
		
		string url_overall = "Stats." + gameObject.name + ".overall";
		
		if (BrivaVia.Lantelin.Saver.Lantelin.Exists (url_overall)) {
			value_overall = BrivaVia.Lantelin.Saver.Lantelin.Load<bool>(url_overall);
		}
	}
}
