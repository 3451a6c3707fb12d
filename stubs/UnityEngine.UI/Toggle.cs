// Stand-in for Unity's UnityEngine.UI.Toggle: an on/off control. Changing isOn raises onValueChanged.
// While active it belongs to its group (registered in OnEnable, unregistered in OnDisable): turning
// it on switches the group's other toggles off, and the group keeps its last toggle on (no group
// here allows switching off).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Toggle : Selectable
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<bool> { }

		public ToggleEvent onValueChanged = new ToggleEvent();

		[SerializeField] ToggleGroup m_Group;
		[SerializeField] bool m_IsOn;

		public ToggleGroup group
		{
			get { return m_Group; }
			set
			{
				if (m_Group != null)
					m_Group.UnregisterToggle(this);
				m_Group = value;
				JoinGroup();
			}
		}

		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn == value)
					return;
				bool grouped = m_Group != null && isActiveAndEnabled;
				if (!value && grouped && !m_Group.AnyOtherToggleOn(this))
					return;
				m_IsOn = value;
				if (m_IsOn && grouped)
					m_Group.NotifyToggleOn(this);
				onValueChanged.Invoke(m_IsOn);
			}
		}

		protected virtual void OnEnable()
		{
			JoinGroup();
		}

		protected virtual void OnDisable()
		{
			if (m_Group != null)
				m_Group.UnregisterToggle(this);
		}

		void JoinGroup()
		{
			if (m_Group == null || !isActiveAndEnabled)
				return;
			m_Group.RegisterToggle(this);
			if (m_IsOn)
				m_Group.NotifyToggleOn(this);
		}
	}
}
