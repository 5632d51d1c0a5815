using UnityEngine;
using System.Collections;

public class WebCamHandler : MonoBehaviour {
	public static WebCamHandler Instance;

	private UITexture texture;
	public bool iosFix;
	
	private WebCamTexture webcam;
	private WebCamDevice[] devices;
	private string deviceName;
	private WebCamTexture wct;
	private string resultString;
	
	
	private bool update;
	private Color32[] data;
	private Quaternion baseRotation;
	
	//adjust web cam texture
	public int requestWidth = 320;
	public int requestHeight = 240;
	
	void Awake(){
		Instance = this;
		texture = GetComponent<UITexture>();
		IOSFix();
		SwitchOffIfWP8();
	}

	// Use this for initialization
	private IEnumerator Start () {
		
		yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
		devices = WebCamTexture.devices;
		if(Application.HasUserAuthorization(UserAuthorization.WebCam) && devices.Length > 0)
		{
			deviceName = devices[0].name;
			wct = new WebCamTexture(deviceName, requestWidth, requestHeight, 24);
			texture.mainTexture = wct;
			texture.material.mainTexture = wct;
			baseRotation = transform.rotation;
			wct.Play();
			resultString = "no problems";
		} else {
			resultString = "no permission or no camera!";
		}

	}
	
	private void Update()
	{

	}
	
	public void StartWebCam(){
		if(wct!=null && !wct.isPlaying){
			wct.Play();
		}
	}
	public void StopWebCam(){
		if(wct!=null && wct.isPlaying){
			wct.Stop();
		}
	}
	void OnDestroy(){
		StopWebCam();
	}
	void IOSFix(){
		#if UNITY_IPHONE || UNITY_ANDROID
		if(iosFix){
			int pixel=30;  // add some pixel for ios fix
			int widgetScreenWidth = texture.width;
			int widgetScreenHeight = texture.height;
			transform.localScale = new Vector3(widgetScreenWidth + 1, widgetScreenHeight + pixel,1);
		}
		#endif
	}
	
	void SwitchOffIfWP8(){
		#if UNITY_METRO
		gameObject.SetActive(false);
		#endif
	}
}
