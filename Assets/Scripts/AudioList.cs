using UnityEngine;

/// <summary>
/// The scene's sounds: each is an object named after the sound with an AudioSource holding its
/// clip ("Audio1" is the button click).
/// </summary>
public class AudioList
{
	public static void PlayAudio(string name)
	{
		GameObject sound = GameObject.Find(name);
		if (sound != null)
		{
			AudioSource source = sound.GetComponent<AudioSource>();
			source.PlayOneShot(source.clip);
		}
	}
}
