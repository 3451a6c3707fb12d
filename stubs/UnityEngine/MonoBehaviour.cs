// Stand-in for Unity's UnityEngine.MonoBehaviour: the base of the game's scripts. The engine
// (UnityStandIn.Engine) calls their Awake, OnEnable, Start, Update, OnDisable and OnDestroy by name,
// private ones too. Coroutines run after Update each frame and stop when the object is deactivated
// or destroyed.
using System.Collections;
using System.Reflection;
using UnityStandIn;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awakeCalled;
		internal bool onEnableCalled;
		internal bool startCalled;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObjectValue.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine coroutine = new Coroutine(this, routine);
			Engine.coroutines.Add(coroutine);
			coroutine.Resume();
			return coroutine;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = Engine.FindMethod(GetType(), methodName);
			if (method == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return StartCoroutine((IEnumerator)method.Invoke(this, null));
		}
	}
}
