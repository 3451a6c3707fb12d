// Stand-in for Unity's UnityEngine.Camera and CameraClearFlags: nothing is rendered; a camera keeps
// the draw order (depth) and what it clears.
namespace UnityEngine
{
	public enum CameraClearFlags
	{
		Skybox = 1,
		SolidColor = 2,
		Depth = 3,
		Nothing = 4
	}

	public class Camera : Behaviour
	{
		public float depth;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
	}
}
