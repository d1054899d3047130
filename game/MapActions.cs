using UnityEngine;

/// <summary>
/// The map panel: while it is shown MapWorld draws its preview of the cells around the digger and
/// the game stands still; closing it gives the play back.
/// </summary>
public class MapActions : TORVOROGuiPanelInterface
{
	public TORVOROButton btnShowPlayer;

	public static MapActions create()
	{
		return TORVOROGuiPanelInterface.create<MapActions>("NEWUI/MapActions", "MapActions");
	}

	public override void onAwake(TORVOROData data)
	{
		btnShowPlayer.addOnClickDelegate(this, "onClickShowPlayer");
	}

	public override void onShowUpdate()
	{
		if (MapWorld.get() != null)
			MapWorld.get().enableMapPreview();
	}

	public override void onHide()
	{
		if (!gameObject.activeSelf)
			return;
		base.onHide();
		if (MapWorld.get() != null)
			MapWorld.get().disableMapPreview();
	}

	/// <summary>
	/// Brings the map view back onto the digger after it was dragged away.
	/// </summary>
	public void onClickShowPlayer()
	{
		if (MapWorld.get() == null)
			return;
		MapWorld.get().onShowPlayer();
		MapWorld.get().updateFields();
	}

	public override void onClickClose()
	{
		base.onClickClose();
		GameController.@get().resumeGame();
	}
}
