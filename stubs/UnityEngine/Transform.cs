// Stand-in for Unity's UnityEngine.Transform: the object's place in the hierarchy (parent,
// SetParent) and its local position, rotation and scale. Kept plain: a world position is the sum of
// the local positions up the parents (parents' rotation and scale do not move their children).
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get { return parentValue; } }

		public Vector3 position
		{
			get { return parentValue == null ? localPosition : parentValue.position + localPosition; }
			set { localPosition = parentValue == null ? value : value - parentValue.position; }
		}

		public void SetParent(Transform parent) { SetParent(parent, true); }

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 world = position;
			SetParentQuietly(parent);
			if (worldPositionStays)
				position = world;
			Engine.Refresh(gameObject);
		}

		internal void SetParentQuietly(Transform parent)
		{
			if (parentValue != null)
				parentValue.children.Remove(this);
			parentValue = parent;
			if (parent != null)
				parent.children.Add(this);
		}

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			Quaternion q = Quaternion.Euler(eulers.x, eulers.y, eulers.z);
			localRotation = relativeTo == Space.Self ? localRotation * q : q * localRotation;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }
	}
}
