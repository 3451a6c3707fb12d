// Stand-in for Unity's UnityEngine.GameObject: a named node of the scene with a Transform and a list
// of components. AddComponent gives the new component what Unity's serializer gives (see
// UnityStandIn.Cloner.InitFields), adds what its [RequireComponent] names, and runs Awake/OnEnable
// when the object is active (deferred while a scene is being built). SetActive runs
// OnEnable/OnDisable down the tree. SendMessage/BroadcastMessage call a method by name on the
// MonoBehaviours of active objects, private ones too.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityStandIn;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool isPrefab;
		internal bool dontDestroyOnLoad;
		Transform transformValue;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Attach(new Transform());
			Engine.objects.Add(this);
			foreach (Type type in components)
				AddComponent(type);
		}

		public Transform transform { get { return transformValue; } }

		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get { return activeSelfValue && (transformValue.parent == null || transformValue.parent.gameObject.activeInHierarchy); }
		}

		// A prefab asset (Host.MakePrefab) or a part of one: its scripts never run.
		internal bool InPrefab
		{
			get { return isPrefab || (transformValue.parent != null && transformValue.parent.gameObject.InPrefab); }
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value)
				return;
			activeSelfValue = value;
			Engine.Refresh(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			for (Type t = componentType; t != null; t = t.BaseType)
			{
				foreach (RequireComponent required in t.GetCustomAttributes<RequireComponent>(false))
				{
					if (GetComponent(required.m_Type0) == null)
						AddComponent(required.m_Type0);
				}
			}
			if (componentType == typeof(RectTransform))
				return ReplaceTransform(new RectTransform());
			Component component = (Component)Activator.CreateInstance(componentType, true);
			Cloner.InitFields(component, 0);
			Attach(component);
			if (component is MonoBehaviour mb)
				Engine.Refresh(mb);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObjectValue = this;
			if (component is Transform t)
				transformValue = t;
			components.Add(component);
			if (component is MonoBehaviour mb)
				Engine.behaviours.Add(mb);
		}

		// A UI object's Transform is a RectTransform: adding one takes the place of the plain Transform.
		internal RectTransform ReplaceTransform(RectTransform rect)
		{
			Transform old = transformValue;
			rect.gameObjectValue = this;
			rect.localPosition = old.localPosition;
			rect.localRotation = old.localRotation;
			rect.localScale = old.localScale;
			rect.parentValue = old.parentValue;
			if (old.parentValue != null)
				old.parentValue.children[old.parentValue.children.IndexOf(old)] = rect;
			foreach (Transform child in old.children)
			{
				child.parentValue = rect;
				rect.children.Add(child);
			}
			old.children.Clear();
			old.destroyed = true;
			components[components.IndexOf(old)] = rect;
			transformValue = rect;
			return rect;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c))
					return c;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			CollectInChildren(found, includeInactive);
			return found.ToArray();
		}

		void CollectInChildren<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			foreach (Component c in components)
			{
				if (c is T t)
					found.Add(t);
			}
			foreach (Transform child in transformValue.children)
				child.gameObject.CollectInChildren(found, includeInactive);
		}

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Engine.Send(this, methodName) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			if (!Broadcast(methodName) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		bool Broadcast(string methodName)
		{
			bool received = Engine.Send(this, methodName);
			foreach (Transform child in transformValue.children.ToArray())
				received |= child.gameObject.Broadcast(methodName);
			return received;
		}
	}
}
