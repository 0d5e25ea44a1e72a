// Replaces NGUI's UITable: stacks its (active) children by the size of their widgets, in child order, columns to a row.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
	public enum Direction { Down, Up }

	/// <summary>Children on a row before the next row starts; 0 puts each on its own row.</summary>
	public int columns = 0;
	public Direction direction = Direction.Down;
	public Vector2 padding = Vector2.zero;
	/// <summary>Inactive children take no place.</summary>
	public bool hideInactive = true;
	/// <summary>Set to lay the children out on the next frame.</summary>
	public bool repositionNow = false;

	protected virtual void Start () { Reposition(); }

	protected virtual void LateUpdate ()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public virtual void Reposition ()
	{
		repositionNow = false;
		Transform t = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			if (!hideInactive || child.gameObject.activeSelf) list.Add(child);
		}
		int cols = (columns > 0) ? columns : 1;
		int rows = (list.Count + cols - 1) / cols;
		Vector3[] mins = new Vector3[list.Count];
		Vector3[] maxs = new Vector3[list.Count];
		float[] colWidth = new float[cols];
		float[] rowHeight = new float[rows];

		for (int i = 0; i < list.Count; ++i)
		{
			NGUIMath.CalculateRelativeWidgetBounds(list[i], list[i], out mins[i], out maxs[i]);
			Vector3 scale = list[i].localScale;
			mins[i] = new Vector3(mins[i].x * scale.x, mins[i].y * scale.y, 0f);
			maxs[i] = new Vector3(maxs[i].x * scale.x, maxs[i].y * scale.y, 0f);
			colWidth[i % cols] = Mathf.Max(colWidth[i % cols], maxs[i].x - mins[i].x);
			rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], maxs[i].y - mins[i].y);
		}

		float y = 0f;
		for (int r = 0; r < rows; ++r)
		{
			float x = 0f;
			for (int c = 0; c < cols && r * cols + c < list.Count; ++c)
			{
				int i = r * cols + c;
				Transform child = list[i];
				float px = x + padding.x - mins[i].x;
				float py = (direction == Direction.Down) ? -(y + padding.y) - maxs[i].y : y + padding.y - mins[i].y;
				child.localPosition = new Vector3(px, py, child.localPosition.z);
				x += colWidth[c] + padding.x * 2f;
			}
			y += rowHeight[r] + padding.y * 2f;
		}
	}
}
