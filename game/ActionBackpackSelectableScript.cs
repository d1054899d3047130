using UnityEngine;

/// <summary>
/// One action item in the BackpackSelectableActions grid (btnID is the ActionButtonType): its
/// icon, how many the player has and whether it sits on a quick slot. A tap puts it on the first
/// free quick slot (GameSaveData.setActionAsActive).
/// </summary>
public class ActionBackpackSelectableScript : TORVOROButtonBaseScript
{
	public UISprite spriteButton;
	public UILabel tvCount;
	public GameObject icoSelected;

	public override void onAwake()
	{
		UIButton btn = GetComponent<UIButton>();
		if (btn == null)
		{
			btn = gameObject.AddComponent<UIButton>();
		}
		EventDelegate.Add(btn.onClick, onClickedButton);
	}

	protected override void initButton()
	{
		gameObject.name = "btnAction_" + btnID;
		updateButtonActions();
	}

	public void updateButtonActions()
	{
		spriteButton.spriteName = Game.factory().getActionTextureName(btnID);
		tvCount.text = string.Empty + Game.game().activeAction[btnID];
		icoSelected.SetActive(Game.game().checkIfIsActive((ActionButtonType)btnID));
	}

	/// <summary>
	/// An item already on a slot is not added twice; with every slot taken nothing changes.
	/// </summary>
	public override void onClickedButton()
	{
		if (Game.game().checkIfIsActive((ActionButtonType)btnID))
		{
			return;
		}
		if (!Game.game().setActionAsActive((ActionButtonType)btnID))
		{
			Game.soundPlayer().playItemUnavailable();
			return;
		}
		updateButtonActions();
		notifyParentWithId(btnID);
	}

	public void selectButtonForTutorial()
	{
		onClickedButton();
	}
}
