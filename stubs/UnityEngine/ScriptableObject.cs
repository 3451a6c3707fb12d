// Stand-in for Unity's UnityEngine.ScriptableObject: a data asset. CreateInstance gives its
// serialized List<>, array and [Serializable] class fields non-null, as Unity's serializer does.
using System;
using UnityStandIn;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			T instance = (T)Activator.CreateInstance(typeof(T), true);
			Cloner.InitFields(instance, 0);
			return instance;
		}
	}
}
