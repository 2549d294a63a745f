// Stand-in for the NGUI plug-in's UICamera (a view camera's input) and the drag helpers
// UIDragCamera / UIDraggableCamera. UICamera.Tap is the one entry point for a touch on an object.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	// What NGUI does for a tap on an object: OnPress(true), OnSelect(true), OnPress(false), OnClick.
	// Only an active object with an enabled collider can be touched, and not under a view camera
	// whose UICamera is off.
	public static void Tap(GameObject go)
	{
		if (go == null || !go.activeInHierarchy || go.collider == null || !go.collider.enabled) return;
		for (Transform t = go.transform; t != null; t = t.parent)
			if (t.GetComponent<UICamera>() != null && !t.GetComponent<UICamera>().enabled) return;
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
