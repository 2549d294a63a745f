/*
 * Applies shared ColorConfig styling at Start, in the editor too, to whichever NGUI button colour,
 * button scale or popup list components this object carries; objects lacking them are left alone.
 */
using UnityEngine;

[ ExecuteInEditMode ]
public class SetButtonEffects : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		//Buttons
		if( GetComponent<UIButtonColor>() != null )
			{
			GetComponent<UIButtonColor>().hover = ColorConfig.Instance.getColor( ColorConfig.COLOR.BUTTON_ENABLED );
			GetComponent<UIButtonColor>().pressed = ColorConfig.Instance.getColor( ColorConfig.COLOR.BUTTON_PRESSED );
			// Colour and scale effects share one ButtonEffectDuration.
			GetComponent<UIButtonColor>().duration = ColorConfig.Instance.ButtonEffectDuration;
			
			}
		
		//Buttons Scale		
	    if( GetComponent<UIButtonScale>() != null )
			{
			GetComponent<UIButtonScale>().hover = ColorConfig.Instance.ButtonHoverScale;
			GetComponent<UIButtonScale>().pressed = ColorConfig.Instance.ButtonPressedScale;
			GetComponent<UIButtonScale>().duration = ColorConfig.Instance.ButtonEffectDuration;
			}
			
		//Popup List
		if( GetComponent<UIPopupList>() != null )
			{
			GetComponent<UIPopupList>().textColor = ColorConfig.Instance.getColor( ColorConfig.COLOR.DARK_TEXT );
			GetComponent<UIPopupList>().backgroundColor = ColorConfig.Instance.getColor( ColorConfig.COLOR.MAIN_COLOR );
			GetComponent<UIPopupList>().highlightColor = ColorConfig.Instance.getColor( ColorConfig.COLOR.SELECTION );
			
			}
			
		//Buttons	
		if( DPad && GetComponent<UIButtonColor>() != null )
			{
			GetComponent<UIButtonColor>().hover = ColorConfig.Instance.getColor( ColorConfig.COLOR.DPAD_ENABLED );
			GetComponent<UIButtonColor>().pressed = ColorConfig.Instance.getColor( ColorConfig.COLOR.DPAD_PRESSED );
			GetComponent<UIButtonColor>().duration = ColorConfig.Instance.ButtonEffectDuration;
			}
	}	
	public bool DPad;
}
