// Stand-in for Unity's UnityEngine.Texture2D: an image of the given size; no pixels are kept
// (WWW.texture makes one with the size read from a PNG header).
namespace UnityEngine
{
	public class Texture2D : Object
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public int width { get; private set; }
		public int height { get; private set; }
	}
}
