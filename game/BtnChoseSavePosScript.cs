/*
 * Shows one save slot in the save-position chooser and asks before overwriting it. initButton
 * derives the slot number and file name from btnID. refreshView switches between an empty-slot
 * label and a world sprite with a caption. onClickedButton reports the choice to the parent. The
 * file name is one-based, while the PlayerPrefs keys use the zero-based btnID.
 */
using UnityEngine;

public class BtnChoseSavePosScript : TORVOROButtonBaseScript
{

	public UISprite worldSprite;
    public UILabel lExistSaveText;
	public UILabel lText;

    protected int fileID = 1;
    protected string fileName = "savedGames1.gdd";

    protected override void initButton()
    {
        // Example: btnID 0 gives fileID 1 and fileName "/savedGames1.gd", but reads the prefs keys
        // "save_world_0" and "save_date_0".
        fileID = btnID + 1;
        fileName = "/savedGames" + fileID + ".gd";
        refreshView();
    }

	public override void refresh() {
        refreshView();
	}

    private void refreshView()
    {
        if (!DiggerUtils.fileExistV2(fileName))
        {
            worldSprite.gameObject.SetActive(false);
            lExistSaveText.gameObject.SetActive(false);
            lText.gameObject.SetActive(true);
            lText.text = Localization.Get("save_empty");
        }
        else
        {
			worldSprite.gameObject.SetActive(true);
            lExistSaveText.gameObject.SetActive(true);
            lText.gameObject.SetActive(false);
            // -1 is the fallback when no world type was stored for this slot, and it selects the
            // caption without a sprite or date.
            int worldTypeID = PlayerPrefs.GetInt("save_world_" + btnID, -1);
			string date = PlayerPrefs.GetString("save_date_" + btnID, string.Empty);
            if (worldTypeID != -1)
            {
				// worldTypeID indexes worldSpriteNames directly, so a stored value outside that
				// array throws here.
				worldSprite.spriteName = ChooseSaveUI.worldSpriteNames[worldTypeID];
				// [ffff00]...[-] is NGUI color markup that draws the slot caption in yellow above
				// the date line.
				lExistSaveText.text = "[ffff00]" + Localization.Get("save_save")
									 + " " + (fileID) + "[-]\n" + date;
            }
            else
            {
                worldSprite.spriteName = string.Empty;
				lExistSaveText.text = Localization.Get("save_save") + " " + (fileID) + 
										"";
            }
        }
    }

    public override void onClickedButton()
    {
        // Overwriting an existing file needs a YES in the dialog, and any other answer leaves the
        // parent unnotified; an empty slot notifies the parent at once.
        if (DiggerUtils.fileExistV2(fileName))
        {
            DialogUtils.showDialogYesNo(TORVOROLoc.Get("dialog_save_override"), TORVOROLoc.Get("dialog_save_title_main"), delegate (int dialogId, TORVORODialogButtonType dialogReturnType)
            {
                if (dialogReturnType == TORVORODialogButtonType.YES)
                {
                    notifyParentWithId(-1);
                }
            });
        }
        else
        {
            notifyParentWithId(-1);
        }

    }

	public int getFileID()
	{
		return fileID;
	}
}
