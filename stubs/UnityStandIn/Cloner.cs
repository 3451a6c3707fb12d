// Part of the Unity engine stand-in: what Unity's serializer does for scripts. A serialized field is
// a public or [SerializeField] instance field (not [NonSerialized], not readonly) of a type Unity can
// serialize: primitives, strings, enums, structs, UnityEngine.Object references, [Serializable]
// classes, UnityEvents, and arrays / List<> of those.
// - InitFields: a new component or ScriptableObject gets its null List<>, array, UnityEvent and
//   [Serializable] class fields created (AddComponent, CreateInstance).
// - Instantiate: clones a GameObject tree; the clone's components get the serialized fields of the
//   originals, where references to objects inside the original tree point into the clone and
//   [Serializable] class values are copied, not shared.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
	internal static class Cloner
	{
		const int MaxDepth = 10;

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		static FieldInfo[] SerializedFields(Type type)
		{
			if (fieldCache.TryGetValue(type, out FieldInfo[] cached))
				return cached;
			List<FieldInfo> fields = new List<FieldInfo>();
			for (Type t = type; t != null && t.Assembly != typeof(object).Assembly && !IsEngineBase(t); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && IsSerializable(f.FieldType))
						fields.Add(f);
				}
			}
			return fieldCache[type] = fields.ToArray();
		}

		static bool IsEngineBase(Type t)
		{
			return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject);
		}

		static bool IsSerializable(Type t)
		{
			if (t.IsArray)
				return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
			if (IsList(t))
				return IsSerializable(t.GetGenericArguments()[0]);
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsSerializableClass(t);
		}

		static bool IsList(Type t)
		{
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
		}

		static bool IsSerializableClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t)
				&& !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly
				&& !(t.Namespace ?? "").StartsWith("System");
		}

		static object Create(Type t)
		{
			return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true)
				: RuntimeHelpers.GetUninitializedObject(t);
		}

		// Gives null serialized List<>, array and [Serializable] class fields a new empty value.
		internal static void InitFields(object target, int depth)
		{
			foreach (FieldInfo f in SerializedFields(target.GetType()))
			{
				object value = f.GetValue(target);
				if (value == null)
				{
					Type t = f.FieldType;
					if (t.IsArray)
						value = Array.CreateInstance(t.GetElementType(), 0);
					else if (IsList(t))
						value = Activator.CreateInstance(t);
					else if (IsSerializableClass(t) && depth < MaxDepth)
						value = Create(t);
					f.SetValue(target, value);
				}
				if (value != null && IsSerializableClass(value.GetType()) && depth < MaxDepth)
					InitFields(value, depth + 1);
			}
		}

		internal static Object Instantiate(Object original, Transform parent)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
				throw new ArgumentException("The Object you want to instantiate is null or not a GameObject or Component.");
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone;
			Engine.deferDepth++;
			try
			{
				clone = CloneTree(source, map);
				clone.name = source.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map)
				{
					if (pair.Key is Component && !(pair.Key is Transform))
					{
						foreach (FieldInfo f in SerializedFields(pair.Key.GetType()))
							f.SetValue(pair.Value, Copy(f.GetValue(pair.Key), map, 0));
						InitFields(pair.Value, 0);
					}
				}
				if (parent != null)
					clone.transform.SetParent(parent, false);
			}
			finally
			{
				Engine.deferDepth--;
			}
			Engine.Refresh(clone);
			return map[original];
		}

		// The objects and components of the tree, with their activity, transforms and `enabled`;
		// their other fields are copied once every clone exists.
		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(source.name);
			clone.activeSelfValue = source.activeSelfValue;
			Transform from = source.transform;
			Transform to = from is RectTransform rect
				? clone.ReplaceTransform(new RectTransform { sizeDelta = rect.sizeDelta })
				: clone.transform;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			map[source] = clone;
			map[from] = to;
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				Component copy = (Component)Create(c.GetType());
				if (c is Behaviour b)
					((Behaviour)copy).enabledValue = b.enabledValue;
				if (c is Animator animator)
					((Animator)copy).states = animator.states;
				clone.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in from.children)
				CloneTree(child.gameObject, map).transform.SetParentQuietly(to);
			return clone;
		}

		static object Copy(object value, Dictionary<Object, Object> map, int depth)
		{
			switch (value)
			{
				case null:
					return null;
				case Object o:
					return map.TryGetValue(o, out Object mapped) ? mapped : o;
				case UnityEventBase e:
					return e.Clone(target => target is Object o && map.TryGetValue(o, out Object m) ? m : target);
				case Array array:
					Array newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
					for (int i = 0; i < array.Length; i++)
						newArray.SetValue(Copy(array.GetValue(i), map, depth), i);
					return newArray;
				case IList list when IsList(list.GetType()):
					IList newList = (IList)Activator.CreateInstance(list.GetType());
					foreach (object item in list)
						newList.Add(Copy(item, map, depth));
					return newList;
			}
			if (!IsSerializableClass(value.GetType()) || depth >= MaxDepth)
				return value;
			object copy = Create(value.GetType());
			foreach (FieldInfo f in SerializedFields(value.GetType()))
				f.SetValue(copy, Copy(f.GetValue(value), map, depth + 1));
			return copy;
		}
	}
}
