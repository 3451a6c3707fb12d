// Stand-in for Unity's UnityEngine.Object: the base of everything the engine owns. A destroyed
// object compares equal to null and is false in `if (obj)`. Instantiate clones a GameObject tree
// (UnityStandIn.Cloner), Destroy is carried out at the end of the frame, FindObjectOfType looks at
// the active objects of the loaded scenes (not at prefabs).
using UnityStandIn;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public string name
		{
			get { return this is Component c ? c.gameObject.name : objectName; }
			set
			{
				if (this is Component c)
					c.gameObject.name = value;
				else
					objectName = value;
			}
		}

		public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && destroyed); }

		public override int GetHashCode() { return base.GetHashCode(); }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Instantiate(original, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Instantiate(original, parent); }

		public static void Destroy(Object obj, float t = 0f)
		{
			if (!IsNull(obj))
				Engine.destroys.Add((obj, Engine.time + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go == null)
				return;
			if (go.transform.parent != null)
			{
				Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
				return;
			}
			go.dontDestroyOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.objects)
			{
				if (!go.activeInHierarchy || go.InPrefab)
					continue;
				foreach (Component c in go.components)
				{
					if (c is T found)
						return found;
				}
			}
			return null;
		}
	}
}
