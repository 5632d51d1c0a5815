/*
 * One buyable consumable whose owned count is saved under "shopitem_<itemIndex>_quantity".
 * Enabling reloads the count and locks the entry once it reaches maxQuantity; Buy spends through
 * ShopController and UseItem consumes one. Lock and Unlock toggle the overlay, the buy button and,
 * optionally, the labels.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour {
	public int price = 100;
	public int maxQuantity = 9;
	public ShopListItem unlockableItem;
	public bool available;
	public int itemIndex;
	public int currentQuantity;
	public UILabel priceLabel;
	public UILabel quantityLabel;
	public bool hideQuantityOnDisable;

	public GameObject lockUI;
	public UIButton buyButton;

	public GameObject priceBg;

	/// <summary>
	/// Set in Start, so ShowDialog and Buy need Start to have run first.
	/// </summary>
	private ShopController sc = null;

	void OnEnable(){
		


		if(buyButton==null){
			buyButton = GetComponent<UIButton>();
		}

		currentQuantity = PlayerPrefs.GetInt("shopitem_"+itemIndex+"_quantity", 0);

		// With maxQuantity 9, a saved count of 0 to 8 is buyable and 9 locks.
		available = (currentQuantity>=0 && currentQuantity<maxQuantity) ? true : false;
		if(!available){
			Lock();
		}else{
			Unlock();
		}
		UpdatePriceLabel();
	}

	void Awake(){
	
	}

	void Start () {
		sc = ShopController.Instance;
		if (sc==null) {
			Debug.LogError("ShopController not found!");
		}

	}
	
	void Update () {
	
	}

	private void UpdateQuantityLabel(){
		if(quantityLabel){
			quantityLabel.text = currentQuantity.ToString();
		}
	}
	
	private void UpdatePriceLabel(){
		if(priceLabel){
			priceLabel.text = price.ToString();
		}
	}

	public void ShowDialog(){
		sc.SetShopItem(this);
		sc.ShowDialog();
	}
	public void Buy(){
		// Example: price 100 with 8 of 9 owned: the count becomes 9, 100 coins are taken, and the
		// item locks.
		if(available && sc.CanBuy(price) && currentQuantity<maxQuantity){
			currentQuantity++;
			PlayerPrefs.SetInt("shopitem_"+itemIndex+"_quantity", currentQuantity);
			sc.AddCurrency(-price);
			UpdateQuantityLabel();
			if(currentQuantity==maxQuantity){
				Lock();
			}
			// A purchase also unlocks a linked list entry that is still locked.
			if(unlockableItem!=null && !unlockableItem.available){
				unlockableItem.Unlock();
			}
		}
	}

	public void Unlock(){
		available = true;
		UpdateQuantityLabel();
		UpdateLockUI(available);
	}

	public void Lock(){
		available = false;
		UpdateLockUI(available);
	}

	/// <summary>
	/// flag true means available: overlay hidden, button enabled; priceBg is toggled only when
	/// priceLabel is set.
	/// </summary>
	private void UpdateLockUI(bool flag){
		if(lockUI!=null){
			lockUI.SetActive(!flag);
		}
		if(buyButton!=null){
			buyButton.isEnabled = flag;
		}
		if(hideQuantityOnDisable){
			if(quantityLabel){
				quantityLabel.gameObject.SetActive(flag);
			}
			if(priceLabel){
				priceLabel.gameObject.SetActive(flag);
				priceBg.SetActive(flag);
			}
		}
	}

	public void UseItem(){

		// Empty stock is a no-op; availability is recomputed from the saved count only on the next
		// OnEnable.
		if(currentQuantity>0){
			currentQuantity--;
			UpdateQuantityLabel();
			PlayerPrefs.SetInt("shopitem_"+itemIndex+"_quantity", currentQuantity);
		}
	}
}
