/*
 * A serializable class with a single int ID field.
 */
using System;

namespace UnityEngine.UI {
[Serializable]
public class UITalentInfo
{
	public int ID;
}
}
