// Stand-in for NGUI's UIRoot (NGUI library; not rebuilt): the top of a UI hierarchy; every enabled root is kept in the static list.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public static List<UIRoot> list = new List<UIRoot>();

	protected void OnEnable()
	{
		list.Add(this);
	}

	protected void OnDisable()
	{
		list.Remove(this);
	}
}
