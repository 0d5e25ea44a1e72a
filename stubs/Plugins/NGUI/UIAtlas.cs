// Replaces NGUI's UIAtlas and UISpriteData: a placeholder atlas (no texture) that knows sprites by name.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	/// <summary>The art is not loaded, so the placeholder atlas has every sprite that is asked for.</summary>
	public UISpriteData GetSprite (string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		for (int i = 0; i < spriteList.Count; ++i)
			if (spriteList[i] != null && spriteList[i].name == name) return spriteList[i];
		UISpriteData sp = new UISpriteData();
		sp.name = name;
		spriteList.Add(sp);
		return sp;
	}

	public BetterList<string> GetListOfSprites ()
	{
		BetterList<string> list = new BetterList<string>();
		for (int i = 0; i < spriteList.Count; ++i)
			if (spriteList[i] != null && !string.IsNullOrEmpty(spriteList[i].name)) list.Add(spriteList[i].name);
		return list;
	}
}

[System.Serializable]
public class UISpriteData
{
	public string name = "Sprite";
	public int width = 0;
	public int height = 0;
}
