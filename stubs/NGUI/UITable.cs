// Stand-in for the NGUI plug-in's UITable: lays its active children out in a grid, left to right
// and top down, each cell as big as the widgets inside it plus padding on every side.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
	// 0: no limit, every child in one row (as NGUI); 1: one column, top to bottom.
	public int columns;
	public Vector2 padding;
	public bool sorted;
	public bool repositionNow;

	void LateUpdate()
	{
		if (repositionNow) { repositionNow = false; Reposition(); }
	}

	public void Reposition()
	{
		var items = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (t.gameObject.activeSelf) items.Add(t);
		}
		if (sorted) items.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		int n = items.Count;
		if (n == 0) return;
		int cols = columns > 0 ? columns : n, rows = (n + cols - 1) / cols;
		var min = new Vector3[n]; var max = new Vector3[n];
		var colW = new float[cols]; var rowH = new float[rows];
		for (int i = 0; i < n; i++)
		{
			Bounds(items[i], out min[i], out max[i]);
			colW[i % cols] = Mathf.Max(colW[i % cols], max[i].x - min[i].x);
			rowH[i / cols] = Mathf.Max(rowH[i / cols], max[i].y - min[i].y);
		}
		float y = 0f;
		for (int r = 0; r < rows; r++)
		{
			float x = 0f;
			for (int c = 0; c < cols && r * cols + c < n; c++)
			{
				int i = r * cols + c;
				Transform t = items[i];
				t.localPosition = new Vector3(x + padding.x - min[i].x, -(y + padding.y) - max[i].y, t.localPosition.z);
				x += colW[c] + padding.x * 2f;
			}
			y += rowH[r] + padding.y * 2f;
		}
	}

	// Extent of an item in the table's space, relative to the item's position. A widget covers its
	// localScale (NGUI sizes widgets by scale), centred; an item without widgets counts as one itself.
	static void Bounds(Transform item, out Vector3 min, out Vector3 max)
	{
		min = new Vector3(float.MaxValue, float.MaxValue, 0f);
		max = new Vector3(float.MinValue, float.MinValue, 0f);
		bool any = false;
		foreach (UIWidget w in item.gameObject.GetComponentsInChildren<UIWidget>())
		{
			for (int k = 0; k < 4; k++)
			{
				Vector3 p = ToItem(w.transform, item, new Vector3(k < 2 ? -0.5f : 0.5f, k % 2 == 0 ? -0.5f : 0.5f, 0f));
				Grow(ref min, ref max, p, item.localScale);
			}
			any = true;
		}
		if (!any)
		{
			Grow(ref min, ref max, new Vector3(-0.5f, -0.5f, 0f), item.localScale);
			Grow(ref min, ref max, new Vector3(0.5f, 0.5f, 0f), item.localScale);
		}
	}

	static void Grow(ref Vector3 min, ref Vector3 max, Vector3 p, Vector3 s)
	{
		float x = p.x * s.x, y = p.y * s.y;
		min = new Vector3(Mathf.Min(min.x, x), Mathf.Min(min.y, y), 0f);
		max = new Vector3(Mathf.Max(max.x, x), Mathf.Max(max.y, y), 0f);
	}

	// A point in t's local space carried up to item's local space (item's own transform excluded).
	static Vector3 ToItem(Transform t, Transform item, Vector3 p)
	{
		for (; t != null && t != item; t = t.parent)
			p = t.localRotation * new Vector3(p.x * t.localScale.x, p.y * t.localScale.y, p.z * t.localScale.z) + t.localPosition;
		return p;
	}
}
