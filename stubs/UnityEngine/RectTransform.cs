// Stand-in for Unity's UnityEngine.RectTransform: the Transform of a UI object, with its size
// (sizeDelta). A GameObject gets one with AddComponent<RectTransform>() or
// new GameObject(name, typeof(RectTransform)); it takes the place of the plain Transform.
namespace UnityEngine
{
	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
	}
}
