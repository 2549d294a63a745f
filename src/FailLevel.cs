/*
 * Button handler that fails the level while promoting shop item ITEM_1.
 */
using UnityEngine;

public class FailLevel : MonoBehaviour
{
	public void OnClick()
	{
		Level.Instance.FailLevelPromoteItem( Config.SHOP_ITEM_ID.ITEM_1 );
	}
}
