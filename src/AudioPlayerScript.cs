/*
 * Awake adds a non-spatial AudioSource and makes this component Instance, through which PlaySound
 * plays clips one-shot.
 */
using UnityEngine;

public class AudioPlayerScript : MonoBehaviour {
	public static AudioPlayerScript Instance;

	private AudioSource aSource;

	void Awake(){
		Instance = this;
		aSource = gameObject.AddComponent<AudioSource>();
		aSource.spatialBlend = 0;
	}

	public void PlaySound(AudioClip clip){
		aSource.PlayOneShot(clip);
	}
}
