/*
 * Asks Shop to restore earlier purchases when its object is clicked.
 */
using UnityEngine;

public class RestorePurchaseButton : MonoBehaviour {
	void OnClick()
	{
		Shop.Instance.RestorePurchases();
	}
}
