// Replaces NGUI's NGUITools: helpers for activating objects, finding components in parents, layers and adding widgets.
using UnityEngine;

public static class NGUITools
{
	/// <summary>A component the object already has (unlike GetComponent, never adds one to a placeholder).</summary>
	internal static T Find<T> (GameObject go)
	{
		if (go == null) return default(T);
		T[] comps = go.GetComponents<T>();
		return (comps.Length > 0) ? comps[0] : default(T);
	}

	/// <summary>Random integer from min to max, both included.</summary>
	public static int RandomRange (int min, int max)
	{
		if (min >= max) return min;
		return Random.Range(min, max + 1);
	}

	public static bool GetActive (GameObject go) { return go != null && go.activeInHierarchy; }

	public static bool GetActive (Behaviour mb) { return mb != null && mb.enabled && mb.gameObject.activeInHierarchy; }

	public static void SetActiveSelf (GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	public static void SetActive (GameObject go, bool state) { SetActive(go, state, true); }

	/// <summary>Activates or deactivates the object; in compatibility mode an object whose children are all inactive gets them activated too.</summary>
	public static void SetActive (GameObject go, bool state, bool compatibilityMode)
	{
		if (go == null) return;
		if (state) Activate(go.transform, compatibilityMode);
		else go.SetActive(false);
	}

	static void Activate (Transform t, bool compatibilityMode)
	{
		t.gameObject.SetActive(true);
		if (!compatibilityMode || t.childCount == 0) return;
		for (int i = 0; i < t.childCount; ++i)
			if (t.GetChild(i).gameObject.activeSelf) return;
		for (int i = 0; i < t.childCount; ++i) Activate(t.GetChild(i), true);
	}

	/// <summary>The component on the object or its nearest parent that has one (never adds one).</summary>
	internal static T FindUp<T> (GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = Find<T>(t.gameObject);
			if (comp != null) return comp;
		}
		return null;
	}

	/// <summary>The component on the object or its nearest parent that has one; if none has it, GetComponent on the object (which a placeholder answers).</summary>
	public static T FindInParents<T> (GameObject go) where T : Component
	{
		if (go == null) return null;
		T comp = FindUp<T>(go);
		return (comp != null) ? comp : go.GetComponent<T>();
	}

	public static T AddMissingComponent<T> (GameObject go) where T : Component
	{
		T comp = Find<T>(go);
		if (comp == null) comp = go.AddComponent<T>();
		return comp;
	}

	public static void SetLayer (GameObject go, int layer)
	{
		go.layer = layer;
		SetChildLayer(go.transform, layer);
	}

	public static void SetChildLayer (Transform t, int layer)
	{
		for (int i = 0; i < t.childCount; ++i) SetLayer(t.GetChild(i).gameObject, layer);
	}

	/// <summary>Detaches and destroys every child.</summary>
	public static void DestroyChildren (Transform t)
	{
		while (t.childCount > 0)
		{
			Transform child = t.GetChild(t.childCount - 1);
			child.parent = null;
			Object.Destroy(child.gameObject);
		}
	}

	/// <summary>A new empty child of the parent, at its origin and on its layer.</summary>
	public static GameObject AddChild (GameObject parent)
	{
		GameObject go = new GameObject();
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>A new child sprite drawn above the widgets under the parent.</summary>
	public static UISprite AddSprite (GameObject go, UIAtlas atlas, string spriteName)
	{
		GameObject child = AddChild(go);
		child.name = "Sprite";
		UISprite sprite = child.AddComponent<UISprite>();
		int depth = -1;
		UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>(true);
		for (int i = 0; i < widgets.Length; ++i)
			if (widgets[i] != sprite && widgets[i].depth > depth) depth = widgets[i].depth;
		sprite.depth = depth + 1;
		sprite.atlas = atlas;
		sprite.spriteName = spriteName;
		return sprite;
	}

	/// <summary>Gives the object a box collider that covers its widget (or the widgets under it).</summary>
	public static void AddWidgetCollider (GameObject go, bool considerInactive)
	{
		if (go == null) return;
		BoxCollider box = AddMissingComponent<BoxCollider>(go);
		UIWidget w = Find<UIWidget>(go);
		Vector3 min, max;
		if (w != null)
		{
			Vector3[] c = w.localCorners;
			min = c[0]; max = c[2];
		}
		else if (!NGUIMath.CalculateRelativeWidgetBounds(go.transform, go.transform, out min, out max)) return;
		box.center = (min + max) * 0.5f;
		box.size = new Vector3(max.x - min.x, max.y - min.y, 0f);
	}
}
