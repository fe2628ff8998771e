/*
 * Gives other scripts one static entry point, instance, for playing clips through SFXMixer. Sounds
 * can later be stopped or checked by the name passed to PlaySFX.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// Plays each sound on its own AudioSource, on a child object of its own that carries the sound's
/// name, and removes the source when it finishes.
/// </summary>
public class SoundManager : MonoBehaviour {
	public static SoundManager instance = null;
	public AudioMixerGroup SFXMixer;

	void Awake () {
		instance = this;
	}

	public AudioSource PlaySFX(AudioClip sfx,float volume = 1.0f,string name = "")
	{
		AudioSource source = new GameObject().AddComponent<AudioSource>();
		source.transform.SetParent(transform);

		source.outputAudioMixerGroup = SFXMixer;
		source.clip = sfx;
		source.volume = volume;
		// Setting a component's name renames its GameObject, which is how the name-based lookups
		// below find the sound.
		source.name = name;
		// Pitch is chosen between 0.5 and 1, so a clip plays at its normal pitch or as much as an
		// octave lower, and correspondingly slower.
		source.pitch = Random.Range (.5f,1f);
			
		source.Play();
		StartCoroutine(StopSound(source));
		return source;
	}

	public IEnumerator StopSound(AudioSource source)
	{
		// Polls every 0.1 s. The null checks matter because StopSound(string) may already have
		// destroyed the object.
		while(source != null && source.isPlaying)
		{
			yield return new WaitForSeconds(.1f);
		}
		if(source != null)
			Destroy(source.gameObject);
	}

	public void StopSound(string name)
	{
		List<AudioSource> sources = new List<AudioSource>();
		GetComponentsInChildren(sources);
		// Every child source with a matching name is destroyed, duplicates included.
		foreach(AudioSource source in sources)
		{
			if(source.name == name)
				Destroy(source.gameObject);
		}
	}

	public bool IsPlaying(string name)
	{
		List<AudioSource> sources = new List<AudioSource>();
		GetComponentsInChildren(sources);
		// Only the first source with a matching name decides the result.
		foreach(AudioSource source in sources)
		{
			if(source.name == name)
				return source.isPlaying;
		}
		return false;
	}
}
