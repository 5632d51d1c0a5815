/*
 * Hides itself at start when the android flag is off; a click opens andoidURL, whatever the other
 * platform flags hold.
 */
using UnityEngine;

public class OpenUrl : MonoBehaviour {
	public string andoidURL;
	public string iosURL;
	public string wp8URL;


	public bool android = true;
	public bool IOS = true;
	public bool WP8 = true;

	private void Start () {
		if(!android){
			gameObject.SetActive(false);
		}

	}

	private void OnClick () {
		

		Application.OpenURL(andoidURL);

	}
}
