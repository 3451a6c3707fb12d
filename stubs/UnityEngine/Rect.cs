// Stand-in for Unity's UnityEngine.Rect: a rectangle given by its corner and size, as Sprite.Create
// takes it; nothing reads it back, so its values are not kept.
namespace UnityEngine
{
	public struct Rect
	{
		public Rect(float x, float y, float width, float height) { }
	}
}
