// Stand-in for the NGUI plug-in's UICamera (a view camera's input) and the drag helpers
// UIDragCamera / UIDraggableCamera. UICamera.Tap is the one entry point for a touch on an object.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	// What NGUI does for a tap on an object: OnPress(true), OnSelect(true), OnPress(false), OnClick.
	// An object that is not active in the hierarchy cannot be touched.
	public static void Tap(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return;
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		if (go != null) go.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
		if (go != null) go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		if (go != null) go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIDraggableCamera : MonoBehaviour
{
}

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;
}
