// Stand-in for Unity's (legacy) UnityEngine.GUILayer: the camera component that drew GUIText; it has
// nothing to do here.
namespace UnityEngine
{
	public class GUILayer : Behaviour
	{
	}
}
