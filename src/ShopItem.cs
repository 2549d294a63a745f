/*
 * Serializable record of one shop product: its ID, display price and icon as strings, and its
 * unlock state.
 */
using UnityEngine;

[System.Serializable]
public class ShopItem {
	public Config.SHOP_ITEM_ID	ID;
	public string				Price;
	public string				Icon;
	public bool					Unlocked;
}
