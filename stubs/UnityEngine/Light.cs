// Stand-in for Unity's UnityEngine.Light: nothing is lit; the game fades its intensity.
namespace UnityEngine
{
	public class Light : Behaviour
	{
		public float intensity = 1f;
	}
}
