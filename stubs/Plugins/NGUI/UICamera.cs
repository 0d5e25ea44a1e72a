// Replaces NGUI's UICamera: the UI cameras and the entry of input: Notify sends an input message ("OnClick", "OnPress", ...) to an object as NGUI's event system does.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	/// <summary>The enabled UI cameras, first one first.</summary>
	public static BetterList<UICamera> list = new BetterList<UICamera>();

	/// <summary>The camera that handles the current event (the first UI camera).</summary>
	public static Camera currentCamera;

	/// <summary>While true, input is dropped (the project sets it while a dialog loads).</summary>
	public static bool ignoreRaycast = false;

	static GameObject mSelected;

	public static Camera mainCamera
	{
		get { return (list.size > 0 && list[0] != null) ? list[0].cachedCamera : null; }
	}

	public Camera cachedCamera { get { return GetComponent<Camera>(); } }

	/// <summary>The object that has the focus (an input field being typed in); a change sends OnSelect(false) to the old one and OnSelect(true) to the new one.</summary>
	public static GameObject selectedObject
	{
		get { return mSelected; }
		set
		{
			if (mSelected == value) return;
			GameObject old = mSelected;
			mSelected = value;
			if (old != null) old.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
			if (mSelected != null && mSelected == value) mSelected.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
		}
	}

	void OnEnable ()
	{
		if (!list.Contains(this)) list.Add(this);
		if (currentCamera == null) currentCamera = cachedCamera;
	}

	void OnDisable ()
	{
		list.Remove(this);
		if (currentCamera == cachedCamera) currentCamera = mainCamera;
	}

	/// <summary>
	/// Sends an input message to an active object, as a touch on it does: "OnClick" also gives it the focus
	/// (selectedObject). Nothing is sent while ignoreRaycast is set.
	/// </summary>
	public static void Notify (GameObject go, string funcName, object obj)
	{
		if (ignoreRaycast || go == null || !go.activeInHierarchy) return;
		if (currentCamera == null) currentCamera = mainCamera;
		if (funcName == "OnClick" && selectedObject != go) selectedObject = go;
		if (go == null || !go.activeInHierarchy) return;
		go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}
}
