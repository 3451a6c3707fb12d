using UnityEngine;

/// <summary>
/// Hilfklasse die einen Counter darstellt. Wenn Zeit zu Ende => Event.
/// </summary>

public class Timer
{
	private float remainingTime;
	private float timeToTime;
		private float nextTime;		// For realtimeCounters only
		private MonoBehaviour mono;
		private bool realTime;
	private bool active = true;
	private bool autoOff = true;
	
	//--
	public delegate void TimeDelegate();
	public event TimeDelegate TimeIsUpEvent;

	public float RemainingTime {
		get {
			return this.remainingTime;
			}
		}

		/// <summary>
		/// Only used on initial Load
		/// </summary>
		public void LoadRemainingTime(float time){
			
			if(RealTime){
				nextTime =  UnityEngine.Time.realtimeSinceStartup+time;
				remainingTime = time;
			}else{
				
				remainingTime = time;
			}
		}

		public float Time {
			get{
				return this.timeToTime;
			}
			set{
				this.timeToTime = value;
				this.ResetTime();
			}
		}

		public bool Active {
			get{
				return this.active;
			}
			set{
			bool previousState = active;
				this.active = value;
			
			if(active && !previousState){ //reset on activation
			    nextTime =  UnityEngine.Time.realtimeSinceStartup+timeToTime; //do not preserve peek time
			}
			
			if(UpdatingMono != null)
				UpdatingMono.enabled = active;
			}
		}
	
		public MonoBehaviour UpdatingMono {
			get {
				return this.mono;
			}
			set {
			this.mono = value;
			this.mono.enabled = this.Active;
			}
		}
	
		public bool AutoOff {
			get {
				return this.autoOff;
			}
			set {
				this.autoOff = value;
			}
		}
	
		public bool RealTime {
			get {
				return this.realTime;
			}
			set {
				this.realTime = value;
			}
		}
		
		//----------
		public void Update(float tpf){
			if(!Active)
				return;
		
		if(RealTime){
			remainingTime = nextTime - UnityEngine.Time.realtimeSinceStartup;
		}else{
			remainingTime -= tpf;
		}
		
		if(remainingTime <= 0){
				if(RealTime){
					nextTime += timeToTime;
					remainingTime += timeToTime; 
				}else{
					remainingTime += timeToTime; 
				}
					if(AutoOff){
						Active = false;
					}
					if(this.TimeIsUpEvent != null){
							TimeIsUpEvent();
						}
				
		}
	}
	
	//--------------
	/// <summary>
	/// Lässt die Zeit auf die eingestellte Zeit zurücksetzen
	/// </summary>
	
	public void ResetTime(){
		
		if(RealTime){
			nextTime =  UnityEngine.Time.realtimeSinceStartup+timeToTime;
			remainingTime = timeToTime;
		}else{
			remainingTime = timeToTime;
		}
	}
		
		//----------
		/// <summary>
		/// Passt den Timer pro anteil der bereits abgelaufenen Zeit auf den neuen Wert an.
		/// Bsp.: Timer auf 50% -> setze Zeit auf 100 -> es bleiben 50 Sekunden (50%) bestehen.
		/// </summary>
		/// <param name="newTime">New time.</param>
		public void RemapTime(float newTime){
		
		if(RealTime){
			float temp = (nextTime - UnityEngine.Time.realtimeSinceStartup) / timeToTime;
			timeToTime = newTime;
			nextTime = UnityEngine.Time.realtimeSinceStartup + temp * timeToTime;
			while (nextTime <= UnityEngine.Time.realtimeSinceStartup) {
				nextTime += timeToTime;
			}
			remainingTime = nextTime - UnityEngine.Time.realtimeSinceStartup;
			
		}else{
			float tt;
					if (Time != 0) {
							tt = Time;
					} else {
							tt = 1;
							Debug.LogWarning ("Beware: Time was ZERO!");
					}
			
			float temp = remainingTime *(newTime / tt);
			timeToTime = newTime;
			remainingTime = temp ;
		}
	}
}
