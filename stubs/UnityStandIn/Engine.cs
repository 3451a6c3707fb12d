// Part of the Unity engine stand-in: the state that Unity's player keeps (every GameObject, every
// MonoBehaviour, the running coroutines and animators, the pending destroys, game time) and the
// lifecycle rules that the UnityEngine types share. Host.cs runs the frames on top of it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Animator> animators = new List<Animator>();
		internal static readonly List<(Object obj, double time)> destroys = new List<(Object obj, double time)>();

		internal static double time;
		internal static float deltaTime;
		internal static int frame;
		internal static bool inFrame;

		// While above 0 (a scene or Host.Build is being built, a clone being made) Awake/OnEnable wait;
		// they run for everything once it is back at 0, as when Unity has finished loading a scene.
		internal static int deferDepth;

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// A method the engine calls by name (no parameters): private ones too, in base classes too;
		// null if none.
		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found))
				return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length == 0)
					{
						found = m;
						break;
					}
				}
			}
			methods[(type, name)] = found;
			return found;
		}

		// Calls the named method if the behaviour has one; an exception in it is logged.
		internal static bool Call(MonoBehaviour b, string name)
		{
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m == null)
				return false;
			try
			{
				object result = m.Invoke(b, null);
				if (name == "Start" && result is System.Collections.IEnumerator routine)
					b.StartCoroutine(routine);
			}
			catch (Exception e)
			{
				Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
			}
			return true;
		}

		internal static bool Live(MonoBehaviour b)
		{
			return !b.destroyed && !b.gameObject.InPrefab;
		}

		// Brings the behaviours of this object and its children in line with whether they are active
		// and enabled: Awake once the object is active, OnEnable/OnDisable as that changes.
		internal static void Refresh(GameObject go)
		{
			if (deferDepth > 0 || go.destroyed || go.InPrefab)
				return;
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour b)
					Refresh(b);
			}
			foreach (Transform child in go.transform.children.ToArray())
				Refresh(child.gameObject);
		}

		internal static void Refresh(MonoBehaviour b)
		{
			if (deferDepth > 0 || !Live(b))
				return;
			if (!b.gameObject.activeInHierarchy)
				StopCoroutines(b);
			if (!b.isActiveAndEnabled)
				Disable(b);
			if (!b.awakeCalled && b.gameObject.activeInHierarchy)
			{
				b.awakeCalled = true;
				Call(b, "Awake");
			}
			if (b.awakeCalled && !b.onEnableCalled && b.isActiveAndEnabled)
			{
				b.onEnableCalled = true;
				Call(b, "OnEnable");
			}
		}

		internal static void RefreshAll()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null)
					Refresh(go);
			}
		}

		// Sends a message to the MonoBehaviours of an active object; true if one had the method.
		internal static bool Send(GameObject go, string name)
		{
			if (!go.activeInHierarchy || go.InPrefab)
				return false;
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour b && !b.destroyed)
					received |= Call(b, name);
			}
			return received;
		}

		internal static void StopCoroutines(MonoBehaviour b)
		{
			foreach (Coroutine c in coroutines)
			{
				if (c.owner == b)
					c.stopped = true;
			}
		}

		// Destroys an object now: OnDisable, then OnDestroy (for what had woken), down the tree.
		internal static void DestroyNow(Object obj)
		{
			if (obj == null)
				return;
			if (obj is GameObject go)
			{
				List<GameObject> tree = new List<GameObject>();
				Collect(go, tree);
				List<Component> parts = new List<Component>();
				foreach (GameObject g in tree)
					parts.AddRange(g.components);
				foreach (Component c in parts)
					Disable(c);
				foreach (Component c in parts)
					Remove(c);
				go.transform.SetParentQuietly(null);
				foreach (GameObject g in tree)
				{
					g.destroyed = true;
					objects.Remove(g);
				}
			}
			else if (obj is Component c && !(c is Transform))
			{
				Disable(c);
				Remove(c);
				c.gameObject.components.Remove(c);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		static void Collect(GameObject go, List<GameObject> tree)
		{
			tree.Add(go);
			foreach (Transform child in go.transform.children)
				Collect(child.gameObject, tree);
		}

		static void Disable(Component c)
		{
			if (c is MonoBehaviour b && b.onEnableCalled)
			{
				b.onEnableCalled = false;
				Call(b, "OnDisable");
			}
		}

		static void Remove(Component c)
		{
			if (c.destroyed)
				return;
			if (c is MonoBehaviour b)
			{
				if (b.awakeCalled)
					Call(b, "OnDestroy");
				StopCoroutines(b);
				behaviours.Remove(b);
			}
			c.destroyed = true;
		}
	}
}
