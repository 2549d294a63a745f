/*
 * Tints this object's UIWidget with the ColorConfig colour for ColorScheme at Start, in the editor
 * too.
 */
using UnityEngine;

[ ExecuteInEditMode ]
public class SetColor : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		GetComponent<UIWidget>().color = ColorConfig.Instance.getColor( ColorScheme );
	}
	
	public ColorConfig.COLOR ColorScheme;
}
