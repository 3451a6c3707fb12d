/*
 * A serializable class whose only field is an int ID.
 */
using System;

namespace UnityEngine.UI {
[Serializable]
public class UIItemInfo
{
	public int ID;
}
}
