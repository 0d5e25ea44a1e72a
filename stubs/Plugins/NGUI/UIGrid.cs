// Replaces NGUI's UIGrid: places its (active) children in cells of cellWidth x cellHeight, in child order, maxPerLine to a line.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	/// <summary>Cells on a line before the next line starts; 0 puts all on one line.</summary>
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	/// <summary>Inactive children take no cell.</summary>
	public bool hideInactive = true;
	/// <summary>Set to lay the children out on the next frame.</summary>
	public bool repositionNow = false;

	protected virtual void Start () { Reposition(); }

	protected virtual void Update ()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	/// <summary>The children that take a cell, in order.</summary>
	public List<Transform> GetChildList ()
	{
		Transform t = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			if (!hideInactive || child.gameObject.activeSelf) list.Add(child);
		}
		return list;
	}

	public virtual void Reposition ()
	{
		repositionNow = false;
		List<Transform> list = GetChildList();
		for (int i = 0; i < list.Count; ++i)
		{
			int x = (maxPerLine > 0) ? i % maxPerLine : i;
			int y = (maxPerLine > 0) ? i / maxPerLine : 0;
			Transform t = list[i];
			float z = t.localPosition.z;
			t.localPosition = (arrangement == Arrangement.Horizontal)
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
		}
	}
}
