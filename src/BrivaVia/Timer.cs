using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace BrivaVia {
	[Serializable]
	public class TimerSpan {
		public int days;
		public int hours;
		public int minutes;
		public int seconds = 10;
	}
	
	public class TimerAction {
		private TimerSpan span;

		public event Action<int> ActionReady;

		public string Name { get; private set;}

		private System.TimeSpan actionTimeSpan;
		private System.DateTime nextActionDateTime;
		
		private TimerSpan Span{
			get{
				return span;
			}
			set{
				span = value;
				actionTimeSpan = new System.TimeSpan(span.days, span.hours, span.minutes, span.seconds);
			}
		}

		private bool isRunning;
		public bool IsRunning {
			get { return isRunning; }
			private set {
				if(isRunning != value){
					isRunning = value;
					Save();
				}
			}
		}
		
		private TimerAction() {}

		static private TimerAction Create(string name, TimerSpan span){
			return new TimerAction(){
				Name = name,
				Span = span
			};
		}
		
		public static TimerAction CreateAndSave(string name, TimerSpan span){
			TimerAction t = Create(name, span);
			t.Save();
			return t;
		}

		public void CheckReadiness(){
			if(isRunning){
				if(IsActionReady()){
					TimeSpan diff = DateTime.Now.Subtract(nextActionDateTime);
					float actions = (float)(diff.TotalSeconds/actionTimeSpan.TotalSeconds);
					int actionNumber = Mathf.FloorToInt(actions);
					if(ActionReady != null){
						ActionReady(actionNumber+1);
					}
					
					for(int i=0; i<(actionNumber+1); i++){
						nextActionDateTime = nextActionDateTime.Add(actionTimeSpan);
					}
					Save();
				}
			}
		}
		
		/// <returns>
		/// True=Action ready false=action not ready yet.
		/// </returns>
		private bool IsActionReady(){
			return (DateTime.Compare(DateTime.Now, nextActionDateTime) >= 0)? true : false;
		}
		
		/// <summary>
		/// Gets the remaining seconds.
		/// </summary>
		/// <returns>Remaining seconds</returns>
		public int GetRemainingSecondsToAction(){
			if(IsActionReady()){
				return 0;
			}else{
				return (int)nextActionDateTime.Subtract(DateTime.Now).TotalSeconds;
			}
		}
		
		/// <summary>
		/// Starts or restarts the timer 
		/// </summary>
		public void StartCountDown(){
			nextActionDateTime = DateTime.Now.Add(actionTimeSpan);
			isRunning = true;
			Save();
		}
		
		/// <summary>
		/// Stops the timer
		/// </summary>
		public void StopCountDown(){
			IsRunning = false;
		}
		
		private void Save(){
			Lantelin.Saver.Lantelin.Save(Name, "Timer.TimerAction." + Name + ".name");
			Lantelin.Saver.Lantelin.Save(Span.days, "Timer.TimerAction." + Name + ".span.days");
			Lantelin.Saver.Lantelin.Save(Span.hours, "Timer.TimerAction." + Name + ".span.hours");
			Lantelin.Saver.Lantelin.Save(Span.minutes, "Timer.TimerAction." + Name + ".span.minutes");
			Lantelin.Saver.Lantelin.Save(Span.seconds, "Timer.TimerAction." + Name + ".span.seconds");
			
			Lantelin.Saver.Lantelin.Save(nextActionDateTime.ToBinary(), "Timer.TimerAction." + Name + ".nextActionDateTime");
			Lantelin.Saver.Lantelin.Save(IsRunning, "Timer.TimerAction." + Name + ".isRunning");
		}
		
		public static TimerAction Load(string timerName){
			string keyPrefix = "Timer.TimerAction." + timerName;

			string key_name = keyPrefix + ".name";
			string name = string.Empty;
			if(Lantelin.Saver.Lantelin.Exists(key_name)){
				name = Lantelin.Saver.Lantelin.Load<string>(key_name);
			}
			
			string key_span_days = keyPrefix + ".span.days";
			int days = 0;
			if(Lantelin.Saver.Lantelin.Exists(key_span_days)){
				days = Lantelin.Saver.Lantelin.Load<int>(key_span_days);
			}
			
			string key_span_hours = keyPrefix + ".span.hours";
			int hours = 0;
			if(Lantelin.Saver.Lantelin.Exists(key_span_hours)){
				hours = Lantelin.Saver.Lantelin.Load<int>(key_span_hours);
			}
			
			string key_span_minutes = keyPrefix + ".span.minutes";
			int minutes = 0;
			if(Lantelin.Saver.Lantelin.Exists(key_span_minutes)){
				minutes = Lantelin.Saver.Lantelin.Load<int>(key_span_minutes);
			}
			
			string key_span_seconds = keyPrefix + ".span.seconds";
			int seconds = 0;
			if(Lantelin.Saver.Lantelin.Exists(key_span_seconds)){
				seconds = Lantelin.Saver.Lantelin.Load<int>(key_span_seconds);
			}
			
			TimerSpan span = new TimerSpan();
			span.days = days;
			span.hours = hours;
			span.minutes = minutes;
			span.seconds = seconds;

			TimerAction t = Create(name, span);
			
			string key_nextActionDateTime = keyPrefix + ".nextActionDateTime";
			if(Lantelin.Saver.Lantelin.Exists(key_nextActionDateTime)){
				t.nextActionDateTime = DateTime.FromBinary(Lantelin.Saver.Lantelin.Load<long>(key_nextActionDateTime));
			}
			
			string key_isRunning = keyPrefix + ".isRunning";
			if(Lantelin.Saver.Lantelin.Exists(key_isRunning)){
				t.isRunning = Lantelin.Saver.Lantelin.Load<bool>(key_isRunning);
			}
			
			return t;
		}
	}
	
	public class Timer : MonoBehaviour {
		Dictionary<string, TimerAction> actions;

		bool initialized = false; //we want to initialize not in Start() but at any time - at the lazy initialization time (when Register, SetActive, IsActive is called, etc.)
		
		private void Initialize(){
			if (!initialized) {
				Load ();
				StartCoroutine (TimerCoroutine ());
				initialized = true;
			}
		}
		
		private void Start(){
			Initialize ();
		}
		
		/// <summary>
		/// Registers a timer.
		/// </summary>
		/// <returns>
		/// The timer.
		/// </returns>
		/// <param name='name'>
		/// The unique name of the timer. Must not be null or empty. No Timer will be registered if the name already exists.
		/// </param>
		/// <param name='span'>
		/// The time interval
		/// </param>
		/// 
		/// <remarks>
		/// Utilizes lazy initialization, because sometimes the Start() method doesn't get called soon
		/// enough
		/// </remarks>
		public TimerAction RegisterTimer(string name, TimerSpan span){
			Initialize ();
			if(ExistsTimer(name)){
				Debug.LogWarning("Timer '" + name + "' already exists.");
				return GetTimer(name);
			}
			TimerAction timerAction = TimerAction.CreateAndSave(name, span);
			actions.Add(name, timerAction);
			Save();
			return timerAction;
		}

		/// <summary>
		/// Unregisters a timer.
		/// </summary>
		/// <param name='name'>
		/// The name of the timer. No Timer will be unregistered if the name does not exist.
		/// </param>
		/// 
		/// <remarks>
		/// Utilizes lazy initialization, because sometimes the Start() method doesn't get called soon
		/// enough
		/// </remarks>
		public void UnregisterTimer(string name){
			Initialize ();
			actions.Remove(name);
			Save();
		}
		
		/// <summary>
		/// Gets registered timer.
		/// </summary>
		/// <returns>
		/// The timer.
		/// </returns>
		/// <param name='name'>
		/// The name of the timer.
		/// </param>
		/// 
		/// <remarks>
		/// Utilizes lazy initialization, because sometimes the Start() method doesn't get called soon
		/// enough
		/// </remarks>
		public TimerAction GetTimer(string name){
			Initialize ();
			return actions[name];
		}

		/// <summary>
		/// Determines whether a timer is registered.
		/// </summary>
		/// <returns>
		/// True or false.
		/// </returns>
		/// <param name='name'>
		/// The name of the timer.
		/// </param>
		/// 
		/// <remarks>
		/// Utilizes lazy initialization, because sometimes the Start() method doesn't get called soon
		/// enough
		/// </remarks>
		public bool ExistsTimer(string name){
			Initialize ();
			return actions.ContainsKey(name);
		}
		
		/// <summary>
		/// Stops the timer.
		/// </summary>
		/// <param name='timer'>
		/// The timer.
		/// </param>
		public void StopTimer(TimerAction timer){
			timer.StopCountDown();
		}
		
		/// <summary>
		/// Starts the timer.
		/// </summary>
		/// <param name='timer'>
		/// The timer.
		/// </param>
		public void StartTimer(TimerAction timer){
			timer.StartCountDown ();
		}
		
		/// <summary>
		/// Determines whether the timer is running.
		/// </summary>
		/// <param name='timer'>
		/// The timer.
		/// </param>
		public bool IsTimerRunning(TimerAction timer){
			return timer.IsRunning;
		}
		
		IEnumerator TimerCoroutine() {
			while(true){
				yield return new WaitForSeconds(1f);
				foreach(TimerAction t in actions.Values){
					t.CheckReadiness();
				}
			}
		}

		//-------------------------------------------------------
		
		private void Save(){
			List<string> actionNames = new List<string>(actions.Keys);
			Lantelin.Saver.Lantelin.Save<string>(actionNames, "Timer.TimerActionNames");
		}
		
		private void Load(){
			actions = new Dictionary<string, TimerAction>();
			if(Lantelin.Saver.Lantelin.Exists("Timer.TimerActionNames")){
				List<string> actionNames = Lantelin.Saver.Lantelin.LoadList<string>("Timer.TimerActionNames");
				
				foreach(string name in actionNames){
					actions.Add(name, TimerAction.Load(name));
				}
			}
		}
	}
}
