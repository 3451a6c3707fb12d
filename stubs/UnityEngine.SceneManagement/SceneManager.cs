// Stand-in for Unity's UnityEngine.SceneManagement.SceneManager: LoadScene runs the scene that the
// host registered under that name (UnityStandIn.Host.RegisterScene) after destroying the objects of
// the current one (not DontDestroyOnLoad ones). Called during a frame, it happens at the frame's end.
using UnityStandIn;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Host.LoadScene(sceneName);
		}
	}
}
