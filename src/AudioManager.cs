/*
 * Plays the menu's shared sounds.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	public AudioSource buttonTapped;
	public AudioSource buttonTappedLight;

	/// <summary>
	/// Found by a scene search on first access and cleared in OnDestroy, so the next access after a
	/// scene change finds that scene's object.
	/// </summary>
	private static AudioManager instance = null;

	public static AudioManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<AudioManager>();
			}
			return instance;
		}
	}

	private void OnDestroy()
	{
		instance = null;
	}

	public void PlayButtonTapped()
	{
		buttonTapped.Play();
	}

	public void PlayButtonTappedLight()
	{
		buttonTappedLight.Play();
	}
}
