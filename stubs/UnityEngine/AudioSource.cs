// Stand-in for Unity's UnityEngine.AudioSource: the game sets its pitch and plays it. There is no
// audio output here, so playing makes no sound.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public float pitch = 1f;

		public void Play() { }

		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
	}
}
