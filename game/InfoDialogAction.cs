using UnityEngine;

/// <summary>
/// The in-game hint dialog (GameController.infoDialogUI, Game.showInfoDialog): a title, a message
/// and an icon sprite, closed with OK.
/// </summary>
public class InfoDialogAction : TORVOROGuiPanelInterface
{
	public UILabel lTitle;
	public UILabel lMessage;
	public UISprite icon;
	public TORVOROButton btnOK;

	public override void onAwake(TORVOROData data)
	{
		btnOK.addOnClickDelegate(this, "onClickOK");
	}

	public void showInfoMessage(string message, string title, string textureName)
	{
		lTitle.text = title;
		lMessage.text = message;
		icon.spriteName = textureName;
	}

	public void onClickOK()
	{
		onHide();
	}
}
