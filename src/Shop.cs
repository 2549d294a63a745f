using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The shop's items; a bought item is saved as 1 under the PlayerPrefs key named after its ID.
/// </summary>
public class Shop : Singleton<Shop> {
	public List<ShopItem> ListItems;
	
	public override void Awake()
	{
		base.Awake();
		// Only the surviving instance fills its list.
		if (instance == this)
		{
			if (ListItems == null)
			{
				ListItems = new List<ShopItem>();
			}
			if (ListItems.Count == 0)
			{
				foreach (Config.SHOP_ITEM_ID ID in System.Enum.GetValues(typeof(Config.SHOP_ITEM_ID)))
				{
					ShopItem item = new ShopItem();
					item.ID = ID;
					ListItems.Add(item);
				}
			}
			foreach (ShopItem item in ListItems)
			{
				item.Unlocked = PlayerPrefs.GetInt(item.ID.ToString(), 0) == 1;
			}
		}
	}
	
	public void buyItem(Config.SHOP_ITEM_ID ID)
	{
		Popup.Instance.CreateLoadingPopup();
		
		if (Store.Purchase(ProductID(ID)))
		{
			Unlock(ID);
			Popup.Instance.DismissPopup();
			Popup.Instance.CreatePopup(Localization.instance.Get("Thanks"), Localization.instance.Get("PurchaseDone"), Localization.instance.Get("OK"));
		}
		else
		{
			Popup.Instance.DismissPopup();
			Popup.Instance.CreatePopup(Localization.instance.Get("Error"), Localization.instance.Get("PurchaseFailed"), Localization.instance.Get("OK"));
		}
	}
	
	public void RestorePurchases()
	{
		List<string> listProducts = Store.Restore();
		if (listProducts == null)
		{
			return;
		}
		foreach (ShopItem item in ListItems)
		{
			if (listProducts.Contains(ProductID(item.ID)))
			{
				Unlock(item.ID);
			}
		}
	}
	
	private void Unlock(Config.SHOP_ITEM_ID ID)
	{
		foreach (ShopItem item in ListItems)
		{
			if (item.ID == ID)
			{
				item.Unlocked = true;
			}
		}
		PlayerPrefs.SetInt(ID.ToString(), 1);
	}
	
	/// <summary>
	/// The store's product id: the one set in Config's Android IDs, else the item's name.
	/// </summary>
	private string ProductID(Config.SHOP_ITEM_ID ID)
	{
		List<string> listIDs = Config.Instance.Android.ShopItemIDs;
		if (listIDs != null && (int)ID < listIDs.Count && !string.IsNullOrEmpty(listIDs[(int)ID]))
		{
			return listIDs[(int)ID];
		}
		return ID.ToString();
	}
}
