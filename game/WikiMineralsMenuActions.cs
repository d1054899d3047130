using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The menu's mineral wiki (MainMenuController.openWikiMinerals): each world's entries (the
/// minerals, the diamond and the treasures), two to a row (TwoWikiMinerals), each world starting a
/// new row. A found entry shows its name, value and image, the others the unknown placeholder
/// (WikiMineralScript). Closing goes back to the main menu.
/// </summary>
public class WikiMineralsMenuActions : TORVOROGuiPanelInterface
{
	/// <summary>
	/// The worlds of the wiki, as Config keeps the found flags.
	/// </summary>
	private const int WORLDS_COUNT = 3;

	public TwoWikiMinerals oneRow;
	public UIGrid gridRows;

	private List<TwoWikiMinerals> rows = new List<TwoWikiMinerals>();

	/// <summary>
	/// Rows are made on the first show and filled again on every show, so new finds appear.
	/// </summary>
	public override void onShowUpdate()
	{
		int row = 0;
		for (int world = 0; world < WORLDS_COUNT; world++)
		{
			List<WikiData> entries = entriesOf(world);
			for (int i = 0; i < entries.Count; i += 2, row++)
			{
				TwoWikiMinerals r = rowAt(row);
				// An odd last entry fills the row's first half alone.
				if (i + 1 < entries.Count)
				{
					r.two.gameObject.SetActive(true);
					r.initWith(entries[i], entries[i + 1]);
				}
				else
				{
					r.one.createWikiMineral(entries[i]);
					r.two.gameObject.SetActive(false);
				}
			}
		}
		gridRows.repositionNow = true;
	}

	public override void onClickClose()
	{
		base.onClickClose();
		if (MainMenuController.get() != null)
			MainMenuController.get().resumeGame();
	}

	private TwoWikiMinerals rowAt(int position)
	{
		while (rows.Count <= position)
		{
			GameObject go = Instantiate(oneRow.gameObject);
			go.name = "wikiRow" + rows.Count;
			go.transform.SetParent(gridRows.transform);
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			go.SetActive(true);
			rows.Add(go.GetComponent<TwoWikiMinerals>());
		}
		return rows[position];
	}

	private static List<WikiData> entriesOf(int worldID)
	{
		List<WikiData> entries = new List<WikiData>();
		for (int id = 0; id < Config.MINERAL_TEXT.Length; id++)
			entries.Add(entry(id, worldID));
		entries.Add(entry((int)MineralType.mineral_item_special_diamond, worldID));
		for (int t = 0; t < Config.TRESURE_TEXT.Length; t++)
			entries.Add(entry((int)MineralType.mineral_item_0 + t, worldID));
		return entries;
	}

	private static WikiData entry(int mineralID, int worldID)
	{
		WikiData data = new WikiData();
		data.mineralID = mineralID;
		data.worldID = worldID;
		return data;
	}
}
