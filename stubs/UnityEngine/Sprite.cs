// Stand-in for Unity's UnityEngine.Sprite: an image asset cut from a texture (Create); nothing of
// the image is kept.
namespace UnityEngine
{
	public sealed class Sprite : Object
	{
		Sprite() { }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite();
		}
	}
}
