/*
 * Forwards button calls to the linked SpriteAnimation to play it, stop it, or rewind it to its
 * first frame.
 */
using UnityEngine;

public class PlayAnimation : MonoBehaviour {

	public UI2DSprite sprite;
	public SpriteAnimation animScript;

	// Use this for initialization
	void Start () {
	
	}
	
	public void PlayAnim () {
		animScript.Play();
	}

	public void StopAnim () {
		animScript.Stop();
	}

	public void ResetAnim () {
		animScript.Reset();
	}
}
