/*
 * Central shop state: holds the coin balance saved under "shopcurrency", the selected list entry
 * and shop item, and the shop, dialog and lock panels. Items call SetShopItem and ShowDialog;
 * DialogYes checks the balance, lets the item's Buy deduct the price through AddCurrency, and
 * plays a success or deny clip.
 */
using UnityEngine;

public class ShopController : MonoBehaviour {
	public static ShopController Instance;

	public bool clearPrefsOnStart;
	public int currency;
	public UILabel currencyLabel;
	public UILabel buyPriceLabel;
	public ShopListItem currentListItem;
	public ShopItem currentShopItem;
	public GameObject shopUI;
	public GameObject dialogUI;
	public GameObject lockUI;
	public AudioClip successSound;
	public AudioClip denySound;
	public AudioSource aSource;

	void Awake(){
		Instance = this;
		currency = PlayerPrefs.GetInt("shopcurrency", 0);
		UpdateCurrencyUI();
		InitAudioSource();
	}
	
	void Start () {

	}
	
	void Update () {
	
	}

	void InitAudioSource(){
		// The source is created at runtime, replacing any inspector value; spatialBlend 0 makes
		// clips play as 2D sound.
		aSource = gameObject.AddComponent<AudioSource>();
		aSource.spatialBlend = 0;
	}

	public void AddCurrency(int value){
		// Negative values spend coins, as Buy passes -price; each change is saved at once.
		currency += value;
		SaveCurrency();
		UpdateCurrencyUI();
	}

	
	public void UpdateLockUI(bool flag){
		// The lock overlay shows when flag is false, meaning the entry is unavailable.
		lockUI.SetActive(!flag);
	}

	public void CloseLockUI(){
		lockUI.SetActive(false);
	}

	public void SetListItem(ShopListItem item){
		if(currentListItem!=item){
			currentListItem = item;
		}
	}

	public void SetShopItem(ShopItem item){
		if(currentShopItem!=item){
			// The price label is refreshed only when a different item is selected.
			currentShopItem = item;
			buyPriceLabel.text = currentShopItem.price.ToString();
		}
	}

	public void ShowDialog(){
		dialogUI.SetActive(true);
	}

	public void CloseDialog(){
		dialogUI.SetActive(false);
	}

	public void DialogYes(){
		// Buy itself deducts the price and does nothing when the item is unavailable or at its
		// maximum.
		if(CanBuy(currentShopItem.price)){
			CloseDialog();
			currentShopItem.Buy();
			UpdateCurrencyUI();
			PlaySound(successSound);
		}else{
			PlaySound(denySound);
		}
	}

	public void ShowShop(){
		shopUI.SetActive(true);
	}

	public void CloseShop(){
		shopUI.SetActive(false);
	}
	
	public void UpdateCurrencyUI(){
		currencyLabel.text = currency.ToString();
	}

	public bool CanBuy(int price){
		// An equal balance suffices: 100 coins buys a 100-price item.
		if(currency>=price){
			return true;
		}
		return false;
	}

	public void PlaySound(AudioClip clip){
		aSource.PlayOneShot(clip);
	}
	public void SaveCurrency(){
		PlayerPrefs.SetInt("shopcurrency", currency);
	}
}
