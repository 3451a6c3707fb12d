// Stand-in for Unity's UnityEngine.ParticleSystem: no particles are simulated, only whether the
// system is playing. Play starts it; it stays alive for main.duration seconds of game time (Time.time)
// unless main.loop is set (Unity's defaults: 5 seconds, looping); Stop ends it at once.
// withChildren (default true, as in Unity) applies the call to the systems under it as well.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public struct MainModule
		{
			readonly ParticleSystem system;
			internal MainModule(ParticleSystem system) { this.system = system; }

			public float duration { get { return system.m_Duration; } set { system.m_Duration = value; } }
			public bool loop { get { return system.m_Loop; } set { system.m_Loop = value; } }
		}

		[SerializeField] float m_Duration = 5f;
		[SerializeField] bool m_Loop = true;
		bool m_Playing;
		float m_StartTime;

		public MainModule main { get { return new MainModule(this); } }

		bool Alive { get { return m_Playing && (m_Loop || Time.time - m_StartTime < m_Duration); } }

		public void Play(bool withChildren = true)
		{
			foreach (ParticleSystem ps in Systems(withChildren))
			{
				if (!ps.Alive)
				{
					ps.m_Playing = true;
					ps.m_StartTime = Time.time;
				}
			}
		}

		public void Stop(bool withChildren = true)
		{
			foreach (ParticleSystem ps in Systems(withChildren))
				ps.m_Playing = false;
		}

		// Removes the live particles; with none simulated there is nothing to remove.
		public void Clear(bool withChildren = true) { }

		public bool IsAlive(bool withChildren = true)
		{
			foreach (ParticleSystem ps in Systems(withChildren))
			{
				if (ps.Alive)
					return true;
			}
			return false;
		}

		ParticleSystem[] Systems(bool withChildren)
		{
			return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new ParticleSystem[] { this };
		}
	}
}
