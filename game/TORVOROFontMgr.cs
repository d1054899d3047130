using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the translated labels, so a change of language can refresh them all at once.
/// </summary>
public class TORVOROFontMgr
{
	private static TORVOROFontMgr instance;

	private List<UILabel> labels = new List<UILabel>();

	public static TORVOROFontMgr mgr()
	{
		if (instance == null)
			instance = new TORVOROFontMgr();
		return instance;
	}

	public void addLabel(UILabel label)
	{
		if (label == null || labels.Contains(label))
			return;
		labels.Add(label);
	}

	/// <summary>
	/// Every live label takes its text again through its TORVOROFont script; destroyed labels are
	/// dropped.
	/// </summary>
	public void forceNotifyRefreshFont()
	{
		foreach (UILabel label in new List<UILabel>(labels))
		{
			if (label == null)
			{
				labels.Remove(label);
				continue;
			}
			TORVOROFont font = label.GetComponent<TORVOROFont>();
			if (font == null)
				continue;
			font.setNeedRefresh();
			font.refreshText();
		}
	}
}
