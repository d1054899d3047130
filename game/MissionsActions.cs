using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The missions tab: one OneMission4LevelsScript row per mission type, cloned from missionRow into
/// gridMissions. A claimable level is claimed by tapping its ok icon (btnClaim_type_level).
/// </summary>
public class MissionsActions : TORVOROGuiPanelInterface
{
	public UIScrollView scrollView;
	public UIGrid gridMissions;
	public OneMission4LevelsScript missionRow;

	private List<OneMission4LevelsScript> missionRows = new List<OneMission4LevelsScript>();

	public static MissionsActions create()
	{
		return TORVOROGuiPanelInterface.create<MissionsActions>("NEWUI/MissionsActions", "MissionsActions");
	}

	/// <summary>
	/// Rows run from the first mineral to the last treasure that MissionsButtonScript can check
	/// (mission_tresure_5); the btnID of each row is its MissionType.
	/// </summary>
	public override void onAwake(TORVOROData data)
	{
		for (int i = 0; i < missionRow.missions.Length; i++)
		{
			prepareTemplate(missionRow.missions[i]);
		}
		for (int id = 0; id <= (int)MissionType.mission_tresure_5; id++)
		{
			GameObject rowObj = Instantiate(missionRow.gameObject, Vector3.zero, Quaternion.identity);
			rowObj.name = "mission_" + id;
			rowObj.transform.SetParent(gridMissions.transform);
			rowObj.transform.localScale = Vector3.one;
			rowObj.SetActive(true);

			OneMission4LevelsScript row = rowObj.GetComponent<OneMission4LevelsScript>();
			row.initAs(id, this);
			for (int i = 0; i < row.missions.Length; i++)
			{
				attachClaimButton(row.missions[i], id, i);
			}
			missionRows.Add(row);
		}
		missionRow.gameObject.SetActive(false);
		gridMissions.Reposition();
	}

	/// <summary>
	/// The level template as MissionsButtonScript expects it: the ok icon belongs to the open task
	/// view and starts hidden, and taskHide has a first child (the lock icon that a locked level
	/// hides in onMissionNotAvailable). A bare template gets these before it is cloned.
	/// </summary>
	private void prepareTemplate(MissionsButtonScript mission)
	{
		mission.icoOk.transform.SetParent(mission.taskOpen.transform);
		mission.icoOk.SetActive(false);
		if (mission.taskHide.transform.childCount == 0)
		{
			GameObject lockIco = new GameObject("icoLock");
			lockIco.transform.SetParent(mission.taskHide.transform);
		}
	}

	private void attachClaimButton(MissionsButtonScript mission, int missionID, int levelID)
	{
		GameObject claim = mission.icoOk;
		claim.name = "btnClaim_" + missionID + "_" + levelID;
		UIButton btn = claim.GetComponent<UIButton>();
		if (btn == null)
		{
			btn = claim.AddComponent<UIButton>();
		}
		EventDelegate.Add(btn.onClick, delegate ()
		{
			onClickClaim(mission);
		});
	}

	/// <summary>
	/// Only a level that is open and reached can be claimed; updateMission re-checks that first.
	/// </summary>
	private void onClickClaim(MissionsButtonScript mission)
	{
		if (!mission.updateMission())
		{
			return;
		}
		mission.onFinishMission();
	}

	/// <summary>
	/// Refreshes every row: progress, the ok icon of a reached level and the locked and passed
	/// levels.
	/// </summary>
	public override void onShowUpdate()
	{
		for (int i = 0; i < missionRows.Count; i++)
		{
			missionRows[i].refresh();
		}
		gridMissions.Reposition();
	}

	/// <summary>
	/// Scrolls the list back to its first row.
	/// </summary>
	public void goUp()
	{
		scrollView.ResetPosition();
	}
}
