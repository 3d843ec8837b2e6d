/*
 * Plays or stops AudioSources by array index, reached through the static instance set in Awake.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public static AudioManager instance;
	public AudioSource[] AudioSources;

	void Awake()
	{
		instance = this;
	}


	public void PlaySound(int audioSourceID)
	{
		AudioSources [audioSourceID].Play ();
	}


	public void StopSound(int audioSourceID)
	{
		AudioSources [audioSourceID].Stop ();
	}

}
