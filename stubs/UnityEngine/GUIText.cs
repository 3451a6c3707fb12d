// Stand-in for Unity's (legacy) UnityEngine.GUIText: a screen text; nothing is drawn, the text is kept.
namespace UnityEngine
{
	public class GUIText : Behaviour
	{
		public string text = "";
	}
}
