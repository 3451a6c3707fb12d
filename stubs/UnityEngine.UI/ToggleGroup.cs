// Stand-in for Unity's UnityEngine.UI.ToggleGroup: the toggles registered with it are exclusive;
// when one turns on, the others turn off.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class ToggleGroup : MonoBehaviour
	{
		List<Toggle> m_Toggles = new List<Toggle>();

		public void RegisterToggle(Toggle toggle)
		{
			if (!m_Toggles.Contains(toggle))
				m_Toggles.Add(toggle);
		}

		internal void UnregisterToggle(Toggle toggle)
		{
			m_Toggles.Remove(toggle);
		}

		internal void NotifyToggleOn(Toggle toggle)
		{
			foreach (Toggle other in m_Toggles.ToArray())
			{
				if (other != toggle)
					other.isOn = false;
			}
		}

		internal bool AnyOtherToggleOn(Toggle toggle)
		{
			foreach (Toggle other in m_Toggles)
			{
				if (other != toggle && other.isOn)
					return true;
			}
			return false;
		}
	}
}
