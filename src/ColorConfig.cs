/*
 * Holds the UI color palette and the button effect timing and scale values on one scene object.
 * Other scripts ask for a color by role through getColor, which maps each COLOR value to its
 * field. The component also runs in edit mode.
 */
using UnityEngine;

/// <summary>
/// a Script Class for managing colors
/// </summary>
[ExecuteInEditMode]
public class ColorConfig : MonoBehaviour {

	/// <summary>
	/// Each value here needs a case in getColor, or it falls through to MainColor.
	/// </summary>
	public enum COLOR
	{
		MAIN_COLOR,
		BUTTON_ENABLED,
		BUTTON_PRESSED,
		BUTTON_DISABLED,
		ICON,
		WINDOW,
		DARK_TEXT,
		LIGHT_TEXT,
		TITLE,
		SELECTION,
		FORBIDDEN,
		BORDER,
		BOX,
		
		DPAD_ENABLED,
		DPAD_PRESSED
	};
	
	private static ColorConfig instance;
	public static ColorConfig Instance
	{
		get
		{
			// The palette is found lazily by the object name "ColorConfig". If no object has that
			// name, Find returns null and the GetComponent call throws.
			if (instance == null)
			{
				instance = GameObject.Find("ColorConfig").GetComponent<ColorConfig>();
			}
			
			return instance;
		}
	}
	
	public Color MainColor = Color.gray;
	public Color ButtonEnabledColor = Color.gray;
	public Color ButtonPressedColor = Color.gray;
	public Color ButtonDisabledColor = Color.gray;
	public Color IconColor = Color.white;
	public Color WindowColor = Color.gray;
	public Color DarkTextColor = Color.black;
	public Color LightTextColor = Color.white;
	public Color TitleColor = Color.white;
	public Color SelectionColor = Color.white;
	public Color ForbiddenColor = Color.gray;
	public Color BorderColor = Color.gray;
	public Color BoxColor = Color.gray;
	public Color DPadEnabledColor = Color.gray;
	public Color DPadPressedColor = Color.gray;
	public float ButtonEffectDuration = 0.0001f;
	public Vector3 ButtonHoverScale = new Vector3(1,1,1);
	/// <summary>
	/// The pressed scale defaults to 10 percent larger than the hover scale.
	/// </summary>
	public Vector3 ButtonPressedScale = new Vector3(1.1f,1.1f,1.1f);
	
	public Color getColor(COLOR eCOLOR)
	{
		switch( eCOLOR )
		{
		case COLOR.MAIN_COLOR: 
			return MainColor;
			
		case COLOR.BUTTON_ENABLED: 
			return ButtonEnabledColor;
		
		case COLOR.BUTTON_PRESSED: 
			return ButtonPressedColor;
			
		case COLOR.BUTTON_DISABLED: 
			return ButtonDisabledColor;
			
		case COLOR.ICON: 
			return IconColor;
			
		case COLOR.WINDOW: 
			return WindowColor;
			
		case COLOR.DARK_TEXT: 
			return DarkTextColor;
			
		case COLOR.LIGHT_TEXT: 
			return LightTextColor;
			
		case COLOR.TITLE: 
			return TitleColor;
			
		case COLOR.SELECTION: 
			return SelectionColor;
			
		case COLOR.FORBIDDEN: 
			return ForbiddenColor;
			
		case COLOR.BORDER:
			return BorderColor;
			
		case COLOR.BOX:
			return BoxColor;
			
	    case COLOR.DPAD_ENABLED:
		return DPadEnabledColor;
			
	    case COLOR.DPAD_PRESSED:
		return DPadPressedColor;
			
		// Any value without its own case gets MainColor.
		default: 
			return MainColor;
		}
	}
}
