// The engine's part: registers the scenes with the stand-in, loads "MainMenu" and runs the frame
// loop (30 frames a second, paced by the wall clock). Between frames it runs the commands read from
// standard input, one a line, so a run can be scripted by piping a file; at the end of input, or
// when the game quits, it ends.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandIn;
using Debug = UnityEngine.Debug;

public static class Program
{
	/// <summary>
	/// This is about 0.0333 seconds, which gives 30 frames a second.
	/// </summary>
	const float FrameTime = 1f / 30;

	/// <summary>
	/// The reader thread fills this queue and the main loop takes from it. BlockingCollection
	/// allows both threads to use it at once.
	/// </summary>
	static readonly BlockingCollection<string> input = new BlockingCollection<string>();
	static readonly Stopwatch clock = Stopwatch.StartNew();
	/// <summary>
	/// This is the clock time, in seconds, at which the last step began. Every wait is measured
	/// from it.
	/// </summary>
	static double lastFrame;

	public static void Main()
	{
		// Scenes have to be registered before a scene can be loaded by name.
		Scenes.RegisterAll();
		SceneManager.LoadScene("MainMenu");

		// The thread is a background thread, so a ReadLine still waiting doesn't keep the process
		// alive after Main returns.
		Thread reader = new Thread(ReadInput);
		reader.IsBackground = true;
		reader.Start();

		// One frame runs before any command, so the loaded scene has stepped once before the first
		// input is read.
		Frame();
		while (!Host.QuitRequested)
		{
			string line;
			// This is the milliseconds left until the next frame is due, clamped at zero. With
			// lastFrame 1.000 and the clock at 1.010, it gives (1.0333 − 1.010) × 1000, about 23
			// ms.
			int untilNextFrame = (int)Math.Max(0, (lastFrame + FrameTime - clock.Elapsed.TotalSeconds) * 1000);
			if (input.TryTake(out line, untilNextFrame))
			{
				// Piped commands are echoed, so the output reads as a transcript.
				if (Console.IsInputRedirected)
					Console.WriteLine("> " + line);
				Run(line);
				// After quit, the loop leaves before stepping another frame.
				if (Host.QuitRequested)
					break;
			}
			else if (input.IsCompleted)
			{
				// IsCompleted turns true only after CompleteAdding and once the queue is empty, so
				// every piped line runs before the program ends.
				break;
			}
			// A frame follows both a command and a timeout. Frame sleeps if the command came
			// early.
			Frame();
		}
	}

	static void ReadInput()
	{
		string line;
		// ReadLine gives null at the end of input, which closes the queue.
		while ((line = Console.ReadLine()) != null)
			input.Add(line);
		input.CompleteAdding();
	}

	// Runs one frame once its time has come, with the time passed since the last one.
	static void Frame()
	{
		// The frame waits out whatever is left of its 1/30 s, if anything. When commands ran long
		// it doesn't wait at all.
		double wait = lastFrame + FrameTime - clock.Elapsed.TotalSeconds;
		if (wait > 0)
			Thread.Sleep(TimeSpan.FromSeconds(wait));
		double now = clock.Elapsed.TotalSeconds;
		// The step gets the real time passed, which can be more than FrameTime after a slow
		// command.
		Host.Step((float)(now - lastFrame));
		lastFrame = now;
	}

	static void Run(string line)
	{
		List<string> words = Split(line);
		// Blank lines and lines whose first word starts with "#" are skipped.
		if (words.Count == 0 || words[0].StartsWith("#"))
			return;

		try
		{
			switch (words[0])
			{
			// Need throws before any index is read and returns the same list, so the word can be
			// taken straight from it.
			case "click": Click(Need(words, 2)[1]); break;
			// The text comes from the raw line, not from the words, so spacing inside it is kept.
			case "type": TypeText(Need(words, 2)[1], RestAfter(line, 2)); break;
			case "toggle": SetToggle(Need(words, 3)[1], words[2]); break;
			// The arguments are the words after the third; with exactly three words the list is
			// empty.
			case "call": Call(Need(words, 3)[1], words[2], words.GetRange(3, words.Count - 3)); break;
			case "wait": Wait(ParseFloat(Need(words, 2)[1])); break;
			case "swipe":
				Need(words, 6);
				Swipe(new Vector2(ParseFloat(words[1]), ParseFloat(words[2])), new Vector2(ParseFloat(words[3]), ParseFloat(words[4])), ParseFloat(words[5]));
				break;
			case "load": SceneManager.LoadScene(Need(words, 2)[1]); break;
			// Without a path, Show prints every scene root.
			case "show": Show(words.Count > 1 ? words[1] : null); break;
			case "quit": Application.Quit(); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
			}
		}
		catch (CommandException e)
		{
			// A command's own errors print only their message. Anything else thrown goes to the
			// log.
			Console.WriteLine(e.Message);
		}
		catch (Exception e)
		{
			// What the game throws from an event is logged, as Unity's event system does.
			if (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			// Exceptions other than CommandException are logged without stopping the loop.
			Debug.LogException(e);
		}
	}

	class CommandException : Exception
	{
		public CommandException(string message) : base(message) { }
	}

	static List<string> Need(List<string> words, int count)
	{
		// words[0] is always there, because Run returns early on an empty line.
		if (words.Count < count)
			throw new CommandException("usage: " + Usage(words[0]));
		return words;
	}

	static string Usage(string command)
	{
		switch (command)
		{
		case "click": return "click PATH";
		case "type": return "type PATH TEXT";
		case "toggle": return "toggle PATH on|off";
		case "call": return "call PATH Component.Method [args]";
		case "wait": return "wait SECONDS";
		case "swipe": return "swipe X1 Y1 X2 Y2 SECONDS";
		case "load": return "load SCENE";
		// An unknown command's usage is just its name.
		default: return command;
		}
	}

	static GameObject Find(string path)
	{
		GameObject go = Host.Find(path);
		if (go == null)
			throw new CommandException("not found: " + path);
		return go;
	}

	static T Find<T>(string path) where T : Component
	{
		GameObject go = Find(path);
		T component = go.GetComponent<T>();
		// A missing component is reported before an inactive object.
		if (component == null)
			throw new CommandException("no " + typeof(T).Name + " on " + path);
		if (!go.activeInHierarchy)
			throw new CommandException("inactive: " + path);
		return component;
	}

	static void Click(string path)
	{
		Button button = Find<Button>(path);
		// The click calls onClick directly, with no pointer event, but only on an enabled,
		// interactable button.
		if (!button.enabled || !button.interactable)
			throw new CommandException("not interactable: " + path);
		button.onClick.Invoke();
	}

	static void TypeText(string path, string text)
	{
		InputField field = Find<InputField>(path);
		if (!field.enabled || !field.interactable)
			throw new CommandException("not interactable: " + path);
		field.text = text;
	}

	static void SetToggle(string path, string state)
	{
		// The state word is checked before the path is looked up.
		if (state != "on" && state != "off")
			throw new CommandException("usage: " + Usage("toggle"));
		Toggle toggle = Find<Toggle>(path);
		if (!toggle.enabled || !toggle.interactable)
			throw new CommandException("not interactable: " + path);
		toggle.isOn = state == "on";
	}

	// A public method of a component, with its arguments as the parameters' types read them.
	static void Call(string path, string componentAndMethod, List<string> args)
	{
		// The last dot splits the text, so a full type name works: "Game.UI.Panel.Show" gives the
		// component "Game.UI.Panel" and the method "Show".
		int dot = componentAndMethod.LastIndexOf('.');
		// With no dot, or a dot first, there is no component name.
		if (dot <= 0)
			throw new CommandException("usage: " + Usage("call"));
		string componentName = componentAndMethod.Substring(0, dot);
		string methodName = componentAndMethod.Substring(dot + 1);

		GameObject go = Find(path);
		Component component = null;
		foreach (Component c in ComponentsOf(go))
		{
			// The first component on the object whose short or full type name matches is kept.
			if (component == null && (c.GetType().Name == componentName || c.GetType().FullName == componentName))
				component = c;
		}
		if (component == null)
			throw new CommandException("no " + componentName + " on " + path);

		// Overloads are tried in the order reflection lists them. The first whose parameter count
		// matches and whose every argument converts is called.
		foreach (MethodInfo method in component.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
		{
			ParameterInfo[] parameters = method.GetParameters();
			if (method.Name != methodName || parameters.Length != args.Count)
				continue;
			object[] values = new object[args.Count];
			bool fits = true;
			// The loop stops at the first argument that doesn't convert.
			for (int i = 0; i < args.Count && fits; i++)
				fits = TryConvert(args[i], parameters[i].ParameterType, out values[i]);
			if (!fits)
				continue;

			object result = method.Invoke(component, values);
			// The result prints in the invariant culture, so 0.5 prints as "0.5".
			if (method.ReturnType != typeof(void))
				Console.WriteLine(result == null ? "null" : Convert.ToString(result, CultureInfo.InvariantCulture));
			return;
		}
		throw new CommandException("no " + componentName + "." + methodName + " taking " + args.Count + " argument(s) like those");
	}

	static bool TryConvert(string arg, System.Type type, out object value)
	{
		value = null;
		if (type == typeof(string))
		{
			value = arg;
			return true;
		}
		if (type == typeof(int))
		{
			int i;
			// Only whole numbers fit, so "3.5" makes an int overload not match.
			bool ok = int.TryParse(arg, NumberStyles.Integer, CultureInfo.InvariantCulture, out i);
			value = i;
			return ok;
		}
		if (type == typeof(float))
		{
			float f;
			// Numbers use the invariant culture, so "0.5" parses and "0,5" doesn't.
			bool ok = float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out f);
			value = f;
			return ok;
		}
		if (type == typeof(bool))
		{
			bool b;
			// bool.TryParse takes "true" or "false" in any case.
			bool ok = bool.TryParse(arg, out b);
			value = b;
			return ok;
		}
		// For a GameObject or component parameter, the argument is a path to another object.
		if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
		{
			GameObject go = Host.Find(arg);
			if (go == null)
				return false;
			// For a GameObject, the value is already set, so the loop leaves it. For a component,
			// the first one on that object of the asked type is taken.
			value = type == typeof(GameObject) ? go : null;
			foreach (Component c in ComponentsOf(go))
			{
				if (value == null && type.IsInstanceOfType(c))
					value = c;
			}
			return value != null;
		}
		return false;
	}

	static List<Component> ComponentsOf(GameObject go)
	{
		List<Component> found = new List<Component>();
		// This includes inactive children but keeps only the object's own components.
		foreach (Component c in go.GetComponentsInChildren<Component>(true))
		{
			if (c.gameObject == go)
				found.Add(c);
		}
		return found;
	}

	// Frames for that many seconds as they pass, so the clock that timers read moves too.
	static void Wait(float seconds)
	{
		Host.RunRealTime(seconds, FrameTime);
		// The frames ran inside RunRealTime, so the next frame waits a full FrameTime from now
		// instead of making up for the wait.
		lastFrame = clock.Elapsed.TotalSeconds;
	}

	// One touch: it begins at from, moves in a straight line and ends at to, seconds later.
	static void Swipe(Vector2 from, Vector2 to, float seconds)
	{
		// This gives 0.5 s → 15 steps. 0.01 s rounds to 0 and is raised to 1.
		int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
		Host.SetTouches(MakeTouch(from, TouchPhase.Began));
		Frame();
		for (int i = 1; i <= frames; i++)
		{
			// Each step is due seconds/frames after the one before.
			double due = lastFrame + seconds / frames - clock.Elapsed.TotalSeconds;
			if (due > 0)
				Thread.Sleep(TimeSpan.FromSeconds(due));
			// Step i is at fraction i/frames of the way, and the last step, at the end point, is
			// Ended.
			Host.SetTouches(MakeTouch(Between(from, to, (float)i / frames), i == frames ? TouchPhase.Ended : TouchPhase.Moved));
			// The step gets the planned share of the time, not the measured one.
			Host.Step(seconds / frames);
			lastFrame = clock.Elapsed.TotalSeconds;
		}
	}

	static Vector2 Between(Vector2 from, Vector2 to, float t)
	{
		return new Vector2(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t);
	}

	static Touch MakeTouch(Vector2 position, TouchPhase phase)
	{
		Touch touch = new Touch();
		touch.position = position;
		touch.phase = phase;
		return touch;
	}

	// The active objects under path (every scene root when null), one a line, indented by depth.
	static void Show(string path)
	{
		if (path == null)
		{
			// The loop runs over a copy of the roots.
			foreach (GameObject root in new List<GameObject>(Host.Roots))
				Show(root, 0);
			return;
		}
		GameObject go = Find(path);
		// An object inactive through a parent shows only its name.
		if (!go.activeInHierarchy)
			Console.WriteLine(go.name + " (inactive)");
		else
			Show(go, 0);
	}

	static void Show(GameObject go, int depth)
	{
		// An object switched off itself is skipped together with everything under it.
		if (!go.activeSelf)
			return;

		StringBuilder line = new StringBuilder();
		line.Append(' ', depth * 2).Append(go.name);

		Text text = go.GetComponent<Text>();
		GUIText guiText = go.GetComponent<GUIText>();
		// A Text wins over a GUIText, and a GUIText shows only when enabled.
		if (text != null)
			line.Append(": ").Append(Quote(text.text));
		else if (guiText != null && guiText.enabled)
			line.Append(": ").Append(Quote(guiText.text));

		InputField input = go.GetComponent<InputField>();
		if (input != null)
			line.Append(" [input: ").Append(Quote(input.text)).Append(Disabled(input)).Append("]");
		Button button = go.GetComponent<Button>();
		if (button != null)
			line.Append(" [button").Append(Disabled(button)).Append("]");
		Toggle toggle = go.GetComponent<Toggle>();
		if (toggle != null)
			line.Append(" [toggle ").Append(toggle.isOn ? "on" : "off").Append(Disabled(toggle)).Append("]");

		Console.WriteLine(line);
		// This returns every descendant, so only direct children are followed. That way each
		// object prints once, at its own depth.
		foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
		{
			if (t.parent == go.transform)
				Show(t.gameObject, depth + 1);
		}
	}

	static string Disabled(Selectable selectable)
	{
		return selectable.enabled && selectable.interactable ? "" : ", disabled";
	}

	static string Quote(string text)
	{
		// Null prints as an empty string, and newlines are escaped so each object stays on one
		// line.
		return "\"" + (text ?? "").Replace("\n", "\\n") + "\"";
	}

	// Words separated by spaces; "double quotes" keep spaces inside one word.
	static List<string> Split(string line)
	{
		List<string> words = new List<string>();
		StringBuilder word = null;
		bool quoted = false;
		foreach (char c in line.Trim())
		{
			if (c == '"')
			{
				// A quote only toggles the mode and never splits, so ab"c d" gives the single word
				// abc d.
				quoted = !quoted;
				// A quote starts a word even with nothing inside it, so "" gives an empty word.
				word = word ?? new StringBuilder();
			}
			else if (char.IsWhiteSpace(c) && !quoted)
			{
				// Repeated spaces add no empty words.
				if (word != null)
					words.Add(word.ToString());
				word = null;
			}
			else
			{
				word = (word ?? new StringBuilder()).Append(c);
			}
		}
		if (word != null)
			words.Add(word.ToString());
		return words;
	}

	// The text of a line after its first count words, as typed (one pair of quotes around it removed).
	static string RestAfter(string line, int count)
	{
		string rest = line.Trim();
		for (int i = 0; i < count; i++)
		{
			int space = 0;
			bool quoted = false;
			// The loop skips one word, counting spaces inside quotes as part of it.
			while (space < rest.Length && (quoted || !char.IsWhiteSpace(rest[space])))
			{
				if (rest[space] == '"')
					quoted = !quoted;
				space++;
			}
			rest = rest.Substring(space).TrimStart();
		}
		// Only one pair around the whole rest is removed, so type Name "a  b" sets a  b with both
		// spaces kept.
		if (rest.Length >= 2 && rest.StartsWith("\"") && rest.EndsWith("\""))
			rest = rest.Substring(1, rest.Length - 2);
		return rest;
	}

	static float ParseFloat(string s)
	{
		float f;
		if (!float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
			throw new CommandException("not a number: " + s);
		return f;
	}
}
