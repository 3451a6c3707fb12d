// Stand-in for Unity's UnityEngine.SendMessageOptions: whether SendMessage/BroadcastMessage logs an
// error when no MonoBehaviour has the method.
namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}
}
