/*
 * Sends its inspector-set product ID to Shop's buyItem when its object is clicked.
 */
using UnityEngine;

public class BuyButton : MonoBehaviour {
	
	public Config.SHOP_ITEM_ID ProductID;
	
	void OnClick()
	{
		Shop.Instance.buyItem(ProductID);
	}
}
