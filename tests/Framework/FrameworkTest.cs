using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityStandIn;

namespace FrameworkTests
{
	// The MainMenu scene as the example builds it, a reload that reads the saved state back as a
	// later run does, hand-built objects set up before Awake, and server files of a test's own.
	public abstract class FrameworkTest : EngineTest
	{
		readonly string dir = Path.Combine(Path.GetTempPath(), "fw-" + Guid.NewGuid().ToString("N"));

		protected static void Menu() { Scenes.RegisterAll(); Host.LoadScene("MainMenu"); }

		protected void Reload() { Host.Reset(); Host.SetPlayerPrefsPath(prefsPath); Menu(); }

		protected static T Add<T>(string name, Action<T> set = null) where T : Component
		{
			T t = null;
			Host.Build(() => { t = new GameObject(name).AddComponent<T>(); set?.Invoke(t); });
			return t;
		}

		protected static T Find<T>(string path) { return Host.Find(path).GetComponent<T>(); }

		// A file:// URL of a temp file holding text.
		protected string Url(string name, string text)
		{
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, name), text);
			return new Uri(Path.Combine(dir, name)).AbsoluteUri;
		}

		// A stubs/server file with top-level values replaced by a JSON fragment (DEVICE: this device's id).
		protected string Serve(string file, string changes)
		{
			JsonObject o = JsonNode.Parse(File.ReadAllText(new Uri(Scenes.ServerUrl + file).LocalPath)).AsObject();
			foreach (var p in JsonNode.Parse("{" + changes.Replace("DEVICE", SystemInfo.deviceUniqueIdentifier) + "}").AsObject().ToList())
				o[p.Key] = p.Value.DeepClone();
			return Url(file, o.ToJsonString());
		}

		public override void Dispose()
		{
			base.Dispose();
			if (Directory.Exists(dir))
				Directory.Delete(dir, true);
		}
	}
}
