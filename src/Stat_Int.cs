/*
 * Keeps an integer statistic as a daily total and an overall total, held in obscured ints. Both
 * are saved under keys built from the game object's name, so two stats on objects with the same
 * name share storage. Values load lazily on the first read or change. StatsManager broadcasts
 * reach the private SM_ResetDaily and SM_ResetOverAll handlers. A daily reset can push the old
 * daily total onto a newest-first history capped at historyDailyLength.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class Stat_Int : MonoBehaviour {
	private bool initialized = false;
	public bool logHistoryDaily;
	private ObscuredInt value_daily = 0;
	private ObscuredInt value_overall = 0;
	public int historyDailyLength = 30;
	private List<int> historyDaily = new List<int>();

	public int Daily {
		get{
			Initialize();
			return value_daily;
		}
	}
	
	public int Overall {
		get{
			Initialize();
			return value_overall;
		}
	}
	
	private void Initialize(){
		if(!initialized){
			initialized = true;
			Load();
		}
	}
	
	public void Add(int amount){
		Initialize();
		value_daily += amount;
		value_overall += amount;
		Save(true);
	}
	
	private void SM_ResetDaily(){
		Initialize();
		if(logHistoryDaily){
			// The newest value goes to index 0, so clamping drops the oldest days; with length 30
			// and 31 entries, the last entry is removed.
			historyDaily.Insert(0, value_daily);
			historyDaily = ClampHistory(historyDaily, historyDailyLength);
		}
		value_daily = 0;
		Save();
	}
	
	private void SM_ResetOverAll(){
		Initialize();
		value_overall = 0;
		Save(true);
	}
	
	/// <summary>
	/// Resets both totals and the history and saves them at once; the history is written only when
	/// logHistoryDaily is set.
	/// </summary>
	public void ClearStat(){
		historyDaily = new List<int>();
		value_daily = 0;
		value_overall = 0;
		Save(true);
	}
	
	private List<int> ClampHistory(List<int> history, int maxLength){
		if(history.Count > maxLength){
			List<int> newHistory = new List<int>();
			for(int i=0; i<maxLength; i++){
				newHistory.Add(history[i]);
			}
			return newHistory;
		}
		return history;
	}
	
	/// <summary>
	/// Writes each entry followed by ';', so [5, 3] becomes "5;3;"; the trailing separator yields
	/// an empty entry that is discarded when read back.
	/// </summary>
	private string SerializeHistory(List<int> history){
		string data = string.Empty;
		for(int i=0; i<history.Count; i++){
			data += history[i] + ";";
		}
		return data;
	}
	
	private List<int> DeserializeHistory(string historyString){
		List<int> historyList = new List<int>();
		if(historyString != null){
			string[] indvElem = historyString.Split(new char[]{';'}, StringSplitOptions.RemoveEmptyEntries);
			for(int i=0; i<indvElem.Length; i++){
				historyList.Add(int.Parse(indvElem[i]));
			}
		}
		return historyList;
	}
	
	private string SerializeStat(){
		string data = string.Empty;
		if(logHistoryDaily){
			data = value_overall + "-" + value_daily + "-" + SerializeHistory(historyDaily);
		}else{
			data = value_overall + "-" + value_daily;
		}
		return data;
	}
	
	/// <summary>
	/// Expects "overall-daily-history" as built by SerializeStat; parts that are missing at the end
	/// leave their fields unchanged.
	/// </summary>
	private void DeserializeStat(string rawData){
		string[] parts = rawData.Split(new char[]{'-'}, StringSplitOptions.RemoveEmptyEntries);
		if(parts.Length >= 1){
			value_overall = int.Parse(parts[0]);
		}
		if(parts.Length >= 2){
			value_daily = int.Parse(parts[1]);
		}
		if(parts.Length >= 3){
			historyDaily = DeserializeHistory(parts[2]);
		}
	}
	
	private void Save(bool overallChanged = false){
		BrivaVia.Lantelin.Saver.Lantelin.Save<int>(value_daily, "Stats_" + this.gameObject.name + "_daily");
		BrivaVia.Lantelin.Saver.Lantelin.Save<int>(value_overall, "Stats_" + this.gameObject.name + "_overall");
		if(logHistoryDaily){
			BrivaVia.Lantelin.Saver.Lantelin.Save<string>(SerializeHistory(historyDaily), "Stats_" + this.gameObject.name + "_historyDaily");
		}
	}
	
	/// <summary>
	/// Keys that were never saved leave the current values, which are zero on a fresh object; the
	/// history is read only while logHistoryDaily is set.
	/// </summary>
	private void Load(){
		{
			string key = "Stats_" + this.gameObject.name + "_daily";
			if(BrivaVia.Lantelin.Saver.Lantelin.Exists(key)){
				value_daily = BrivaVia.Lantelin.Saver.Lantelin.Load<int>(key);
			}
		}{
			string key = "Stats_" + this.gameObject.name + "_overall";
			if(BrivaVia.Lantelin.Saver.Lantelin.Exists(key)){
				value_overall = BrivaVia.Lantelin.Saver.Lantelin.Load<int>(key);
			}
		}
		if(logHistoryDaily){	
			string key = "Stats_" + this.gameObject.name + "_historyDaily";
			if(BrivaVia.Lantelin.Saver.Lantelin.Exists(key)){
				historyDaily = DeserializeHistory(BrivaVia.Lantelin.Saver.Lantelin.Load<string>(key));
			}
		}
	}
}
