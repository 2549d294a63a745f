// Stand-in for the NGUI plug-in's widgets and containers: UIWidget (colour, alpha, depth), UILabel,
// UISprite, UISlicedSprite, UIPanel (clipRange) and UIAnchor. Nothing is drawn; they keep what the scripts set.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
	public int depth;

	public float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UISlicedSprite : UISprite
{
}

public class UIPanel : MonoBehaviour
{
	// x, y: centre; z, w: width and height of the clipped area.
	public Vector4 clipRange;
}

public class UIAnchor : MonoBehaviour
{
}
