// Stand-in for Unity's UnityEngine.Behaviour: a component that can be enabled or disabled. On a
// MonoBehaviour, switching `enabled` runs OnEnable/OnDisable (when its object is active); a disabled
// one gets no Start/Update, but its coroutines go on.
using UnityStandIn;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool enabledValue = true;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value)
					return;
				enabledValue = value;
				if (this is MonoBehaviour mb)
					Engine.Refresh(mb);
			}
		}

		public bool isActiveAndEnabled
		{
			get { return enabledValue && !destroyed && gameObjectValue.activeInHierarchy && !gameObjectValue.InPrefab; }
		}
	}
}
