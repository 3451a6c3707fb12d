/*
 * A serializable class holding just one int ID field.
 */
using System;

namespace UnityEngine.UI {
[Serializable]
public class UISpellInfo
{
	public int ID;
}
}
