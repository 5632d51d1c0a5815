/*
 * Persisted unlock flag for a shop list entry, saved as 1 or 0 under "shoplistitem_<itemIndex>".
 * On enable it registers as the controller's current entry, then locks or unlocks according to
 * lockOnStart and the saved flag.
 */
using UnityEngine;

public class ShopListItem : MonoBehaviour {
	public bool lockOnStart;
	public bool available;
	public int itemIndex;
	private ShopController sc = null;
	void OnEnable(){
		sc = ShopController.Instance;
		if (sc!=null) {
			sc.SetListItem(this);
		}else{
			Debug.LogError("ShopController not found!");
		}
		available = (PlayerPrefs.GetInt("shoplistitem_"+itemIndex,0)==1) ? true : false;
		// With lockOnStart set and the entry already unlocked, nothing changes.
		if(lockOnStart && !available){
			Lock();
		}else if(!lockOnStart){
			Unlock();
		}
	
	}
	void OnDisable(){
	
		if(sc!=null) sc.CloseLockUI();
	}

	void Start () {
	
	}
	
	void Update () {
	
	}

	private void UpdateLockUI(bool flag){
		// Only the controller's current entry may drive the shared lock overlay.
		if(sc!=null && sc.currentListItem == this){
			sc.UpdateLockUI(flag);
		}
	}


	public void Unlock(){
		available = true;
		PlayerPrefs.SetInt("shoplistitem_"+itemIndex, 1);
		UpdateLockUI(available);
	}

	public void Lock(){
		available = false;
		PlayerPrefs.SetInt("shoplistitem_"+itemIndex, 0);
		UpdateLockUI(available);
	}
}
