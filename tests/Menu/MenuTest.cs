/*
 * Base for the menu tests: it loads the MainMenu scene, splits everything logged into errors and
 * the ordinary log, and answers store payments from a flag. Load and Restart both run the scene
 * for 1.5 s; Restart first resets the host onto the same prefs path, so saved state carries over.
 * Dispose undoes the hooks, deletes the data file, and fails the test on any logged error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using L = BrivaVia.Lantelin;

namespace MenuTests
{
	// The MainMenu scene as the example builds it (S: the shop, P: its over panels), the log it writes, and a
	// store of the tests' own that pays when told to (UnityStandIn.StoreHook).
	public abstract class MenuTest : EngineTest, IStore
	{
		protected const string S = "Canvas/Screens/ShopScreen/", P = "OverPanels/";
		protected readonly List<string> log = new List<string>(), faults = new List<string>();
		protected bool pays;

		protected MenuTest() { Application.logMessageReceived += Logged; }

		/// <summary>
		/// Errors and exceptions go to faults, which Dispose requires to be empty; every other log
		/// type goes to log, where tests look for expected messages.
		/// </summary>
		void Logged(string m, string st, LogType t)
		{
			(t == LogType.Exception || t == LogType.Error ? faults : log).Add(m);
		}

		/// <summary>
		/// The store's answer is whatever pays holds when the purchase is made, so a test sets it
		/// before clicking.
		/// </summary>
		public bool Pay(Product p) { return pays; }

		protected static void Load(Action before = null)
		{
			Scenes.RegisterAll();
			Host.LoadScene("MainMenu");
			// Runs after the scene is loaded but before the host runs it, so a test can change a
			// component's fields ahead of the first frames.
			before?.Invoke();
			Host.Run(1.5f);
		}

		// A later run: the same PlayerPrefs file read anew.
		protected void Restart(Action before = null)
		{
			Host.Reset();
			Host.SetPlayerPrefsPath(prefsPath);
			Load(before);
		}

		protected static void Click(string path)
		{
			Button b = Host.Find(path).GetComponent<Button>();
			// The path is the assert message, so clicking a hidden or non-interactable button
			// fails the test and names it instead of firing the handler.
			Assert.True(b.gameObject.activeInHierarchy && b.interactable, path);
			b.onClick.Invoke();
		}

		protected static void Tab(string name)
		{
			Toggle t = Host.Find("Canvas/Tabs/" + name).GetComponent<Toggle>();
			Assert.True(t.gameObject.activeInHierarchy && t.interactable, name);
			t.isOn = true;
			// Half a second lets the screen switch that the toggle triggers finish.
			Host.Run(0.5f);
		}

		protected static bool Enabled(string path) { return Host.Find(path).GetComponent<Button>().interactable; }
		protected static string Text(string path) { return Host.Find(path).GetComponent<Text>().text; }
		protected static bool Shown(string path) { return Host.Find(path).activeInHierarchy; }
		protected static T Find<T>(string path) { return Host.Find(path).GetComponent<T>(); }
		protected static BrivaVia.AbstractSaver Game { get { return L.Saver.Game; } }
		/// <summary>
		/// Gold and Gems read and write the saved currency directly, bypassing the UI, to set up
		/// cases.
		/// </summary>
		protected static int Gold { get { return L.Currency.Gold.Amount; } set { L.Currency.Gold.Amount = value; } }
		protected static int Gems { get { return L.Currency.Gems.Amount; } set { L.Currency.Gems.Amount = value; } }

		public override void Dispose()
		{
			Application.logMessageReceived -= Logged;
			StoreHook.Store = null;
			base.Dispose();
			// The data file beside the prefs that custom-data tests write, removed after the base
			// cleanup.
			File.Delete(prefsPath + ".data");
			// Checked last, so every cleanup step has run even when the test logged an error.
			Assert.Empty(faults);
		}
	}
}
