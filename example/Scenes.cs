// The scenes the example registers with the engine stand-in, and small helpers that the scene
// builders share to make objects the way an editor would (blank placeholder art).
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandIn;

public static partial class Scenes
{
	public static void RegisterAll()
	{
		Host.RegisterScene("MainMenu", MainMenuScene.Build);
		RegisterMore();
	}

	// Other scenes (e.g. "Battle") register themselves here, in their own files.
	static partial void RegisterMore();

	// The game server's base URL (ends with '/'): GAME_SERVER_URL, by default the files in
	// stubs/server/ through file://.
	public static string ServerUrl
	{
		get
		{
			string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			if (string.IsNullOrEmpty(url))
				url = new Uri(Path.Combine(RepoRoot(), "stubs", "server") + Path.DirectorySeparatorChar).AbsoluteUri;
			return url.EndsWith("/") ? url : url + "/";
		}
	}

	// The folder holding CardGame.slnx, looked for upwards from the program's folder, then from the
	// current directory (the current directory if neither has it).
	static string RepoRoot()
	{
		foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
		{
			for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
			{
				if (File.Exists(Path.Combine(dir.FullName, "CardGame.slnx")))
					return dir.FullName;
			}
		}
		return Directory.GetCurrentDirectory();
	}

	// A new GameObject under parent (a scene root when parent is null) with the given components.
	public static GameObject Make(string name, GameObject parent, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		return go;
	}

	// A new GameObject under parent with one component T, which is returned.
	public static T Make<T>(string name, GameObject parent) where T : Component
	{
		return Make(name, parent, typeof(T)).GetComponent<T>();
	}

	public static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Make<Text>(name, parent);
		label.text = text;
		return label;
	}

	// A button with its caption in a child "Text", as Unity's UI menu makes it (no caption when null).
	public static Button MakeButton(string name, GameObject parent, string caption, UnityAction onClick)
	{
		Button button = Make(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
		if (caption != null)
			Label("Text", button.gameObject, caption);
		if (onClick != null)
			button.onClick.AddListener(onClick);
		return button;
	}

	// A blank placeholder image.
	public static Sprite Blank(string name)
	{
		Sprite sprite = Sprite.Create(new Texture2D(4, 4), new Rect(0f, 0f, 4f, 4f), new Vector2(0.5f, 0.5f));
		sprite.name = name;
		return sprite;
	}

	// An inactive GameObject (a panel that the game shows when needed).
	public static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}
}
