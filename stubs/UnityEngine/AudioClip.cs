// Stand-in for Unity's UnityEngine.AudioClip: a sound asset. It holds no samples; scenes make
// blank ones with Create to fill the game's clip arrays.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		AudioClip() { }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			return clip;
		}
	}
}
