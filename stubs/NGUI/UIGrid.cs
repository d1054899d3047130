// Stand-in for NGUI's UIGrid (NGUI library; not rebuilt): lays its children out in cells of cellWidth x cellHeight, in rows (Horizontal) or columns (Vertical) of maxPerLine (0 = one line).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public enum Sorting
	{
		None,
		Alphabetic,
		Horizontal,
		Vertical,
		Custom,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive;
	public bool repositionNow;
	public Comparison<Transform> onCustomSort;

	protected void Start()
	{
		Reposition();
	}

	protected void Update()
	{
		if (repositionNow)
			Reposition();
	}

	// The children taking part in the layout, in layout order.
	public List<Transform> GetChildList()
	{
		Transform t = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			if (!hideInactive || child.gameObject.activeSelf)
				list.Add(child);
		}
		if (sorting == Sorting.Alphabetic)
			Sort(list, (a, b) => string.CompareOrdinal(a.name, b.name));
		else if (sorting == Sorting.Horizontal)
			Sort(list, (a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else if (sorting == Sorting.Vertical)
			Sort(list, (a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		else if (sorting == Sorting.Custom && onCustomSort != null)
			Sort(list, onCustomSort);
		return list;
	}

	// A stable sort, so equal children keep their order.
	static void Sort(List<Transform> list, Comparison<Transform> cmp)
	{
		Transform[] keys = list.ToArray();
		int[] order = new int[keys.Length];
		for (int i = 0; i < order.Length; i++)
			order[i] = i;
		Array.Sort(order, (x, y) =>
		{
			int c = cmp(keys[x], keys[y]);
			return c != 0 ? c : x.CompareTo(y);
		});
		list.Clear();
		foreach (int i in order)
			list.Add(keys[i]);
	}

	public void Reposition()
	{
		repositionNow = false;
		List<Transform> list = GetChildList();
		for (int i = 0; i < list.Count; i++)
		{
			int along = maxPerLine > 0 ? i % maxPerLine : i;
			int across = maxPerLine > 0 ? i / maxPerLine : 0;
			Transform t = list[i];
			float z = t.localPosition.z;
			if (arrangement == Arrangement.Horizontal)
				t.localPosition = new Vector3(cellWidth * along, -cellHeight * across, z);
			else
				t.localPosition = new Vector3(cellWidth * across, -cellHeight * along, z);
		}
	}
}
