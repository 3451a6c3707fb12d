// The host side of the Unity engine stand-in: what Unity's player does around the game's scripts.
// A host (the example program, the tests) registers scenes as code that builds their objects,
// loads them, runs frames (simulated, or paced by the wall clock), injects touches, gives animator
// states their lengths and events, and reads what the game asked of the platform (quit, opened
// URLs, analytics events).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
	public static class Host
	{
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string sceneToLoad;

		public static bool QuitRequested { get; set; }
		public static List<string> OpenedURLs { get; } = new List<string>();
		public static List<string> AnalyticsEvents { get; } = new List<string>();

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		// Outside a frame the scene is loaded at once; during one, at the end of that frame.
		public static void LoadScene(string name)
		{
			if (Engine.inFrame)
			{
				sceneToLoad = name;
				return;
			}
			if (!scenes.TryGetValue(name, out Action build))
			{
				UnityEngine.Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject root in Roots.ToArray())
			{
				if (!root.dontDestroyOnLoad)
					Engine.DestroyNow(root);
			}
			Build(build);
		}

		// Runs `build` with Awake/OnEnable held back until it returns, as while Unity loads a scene.
		public static void Build(Action build)
		{
			Engine.deferDepth++;
			try
			{
				build();
			}
			finally
			{
				Engine.deferDepth--;
			}
			if (Engine.deferDepth == 0)
				Engine.RefreshAll();
		}

		// Makes the tree a prefab asset: its scripts never run, no scene holds it, Instantiate of it
		// gives live objects.
		public static GameObject MakePrefab(GameObject go)
		{
			go.isPrefab = true;
			return go;
		}

		public static void Step(float deltaTime)
		{
			Engine.inFrame = true;
			Engine.frame++;
			Engine.deltaTime = deltaTime;
			Engine.time += deltaTime;
			try
			{
				foreach (MonoBehaviour b in Engine.behaviours.ToArray())
				{
					if (Engine.Live(b) && b.onEnableCalled && !b.startCalled)
					{
						b.startCalled = true;
						Engine.Call(b, "Start");
					}
				}
				foreach (MonoBehaviour b in Engine.behaviours.ToArray())
				{
					if (Engine.Live(b) && b.onEnableCalled && b.startCalled)
						Engine.Call(b, "Update");
				}
				foreach (Coroutine c in Engine.coroutines.ToArray())
				{
					if (!c.stopped && !c.finished && c.lastFrame != Engine.frame && c.Ready)
						c.Resume();
				}
				Engine.coroutines.RemoveAll(c => c.stopped || c.finished);
				foreach (Animator a in Engine.animators.ToArray())
				{
					if (!a.Advance(deltaTime))
						Engine.animators.Remove(a);
				}
				for (int i = 0; i < Engine.destroys.Count; i++)
				{
					if (Engine.destroys[i].time <= Engine.time)
					{
						Object obj = Engine.destroys[i].obj;
						Engine.destroys.RemoveAt(i--);
						Engine.DestroyNow(obj);
					}
				}
			}
			finally
			{
				Engine.inFrame = false;
				Input.touches = Array.Empty<Touch>();
			}
			if (sceneToLoad != null)
			{
				string name = sceneToLoad;
				sceneToLoad = null;
				LoadScene(name);
			}
		}

		// Simulated frames of frameTime each, with no waiting, until `seconds` of game time have passed
		// or the game quits.
		public static void Run(float seconds, float frameTime = 1f / 30)
		{
			int frames = (int)Math.Ceiling(seconds / frameTime - 1e-4);
			for (int i = 0; i < frames && !QuitRequested; i++)
				Step(frameTime);
		}

		// Frames paced by the wall clock (sleeping between them), each as long as the real time since
		// the one before, until `seconds` have passed or the game quits.
		public static void RunRealTime(float seconds, float frameTime = 1f / 30)
		{
			Stopwatch clock = Stopwatch.StartNew();
			double last = 0;
			while (clock.Elapsed.TotalSeconds < seconds && !QuitRequested)
			{
				double wait = last + frameTime - clock.Elapsed.TotalSeconds;
				if (wait > 0)
					Thread.Sleep(TimeSpan.FromSeconds(wait));
				double now = clock.Elapsed.TotalSeconds;
				Step((float)(now - last));
				last = now;
			}
		}

		// Destroys every object (prefabs and DontDestroyOnLoad ones too), forgets the scenes, and sets
		// time, quit flag, opened URLs and analytics events back to their start.
		public static void Reset()
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go.transform.parent == null)
					Engine.DestroyNow(go);
			}
			Engine.objects.Clear();
			Engine.behaviours.Clear();
			Engine.coroutines.Clear();
			Engine.animators.Clear();
			Engine.destroys.Clear();
			Engine.deferDepth = 0;
			Engine.time = 0;
			Engine.deltaTime = 0;
			scenes.Clear();
			sceneToLoad = null;
			QuitRequested = false;
			OpenedURLs.Clear();
			AnalyticsEvents.Clear();
			Input.touches = Array.Empty<Touch>();
		}

		// The object at a slash-separated path whose first name is a scene root; inactive ones too.
		public static GameObject Find(string path)
		{
			string[] names = path.Split('/');
			Transform found = Roots.FirstOrDefault(r => r.name == names[0])?.transform;
			for (int i = 1; i < names.Length && found != null; i++)
				found = found.children.FirstOrDefault(c => c.name == names[i]);
			return found?.gameObject;
		}

		// The root objects of the loaded scenes (DontDestroyOnLoad ones included, prefabs not).
		public static IEnumerable<GameObject> Roots
		{
			get { return Engine.objects.Where(go => go.transform.parent == null && !go.isPrefab).ToArray(); }
		}

		public static void SetTouches(params Touch[] touches)
		{
			Input.touches = touches;
		}

		// When a.Play(state) runs, each event's method is sent to a's GameObject `time` seconds later.
		public static void SetState(Animator a, string state, float length, params (float time, string method)[] events)
		{
			a.states = new Dictionary<string, Animator.State>(a.states)
			{
				[state] = new Animator.State { length = length, events = events }
			};
		}

		public static void SetPlayerPrefsPath(string path)
		{
			PlayerPrefs.Load(path);
		}
	}
}
