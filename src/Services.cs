using UnityEngine;

public static class Services {

	public static readonly Clock GameTime = new Clock();
	public static readonly Clock BattleTime = new Clock();

	public class Clock {
		public bool Pause { get; set; }
		public float Speed { get; set; }

		public Clock () {
			Speed = 1f;
		}

		// This frame's time in this clock: 0 while paused, else Time.deltaTime times Speed.
		public float tpf {
			get { return Pause ? 0f : Time.deltaTime * Speed; }
		}
	}
}
