// Stand-in for Unity's UnityEngine.Space: whether a rotation is in the object's own or the world's axes.
namespace UnityEngine
{
	public enum Space
	{
		World = 0,
		Self = 1
	}
}
