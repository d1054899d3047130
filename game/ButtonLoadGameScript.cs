/*
 * Shows one save slot on the load screen and passes its number to the parent when clicked. fileID
 * is btnID + 1 and names the file, while the world type and date come from PlayerPrefs keys built
 * from the zero-based btnID.
 */
using UnityEngine;

public class ButtonLoadGameScript : TORVOROButtonBaseScript {

	public UISprite worldSprite;
	public UILabel lExistSaveText;
	public UILabel lText;

    protected int fileID = 1;
    protected string fileName = "savedGames1.gdd";


	
    protected override void initButton()
    {
        fileID = btnID + 1;
        fileName = "/savedGames" + fileID + ".gd";
        refreshView();
    }

    public override void refresh()
    {
        refreshView();
    }

    private void refreshView()
    {
        if (DiggerUtils.fileExistV2(fileName))
        {
            worldSprite.gameObject.SetActive(true);
            lExistSaveText.gameObject.SetActive(true);
            lText.gameObject.SetActive(false);
            int worldTypeID = PlayerPrefs.GetInt("save_world_" + btnID, -1);
            string date = PlayerPrefs.GetString("save_date_" + btnID, string.Empty);
            if (worldTypeID != -1)
            {
                worldSprite.spriteName = ChooseSaveUI.worldSpriteNames[worldTypeID];
                lExistSaveText.text = "[ffff00]" + Localization.Get("save_save")
                                     + " " + (fileID) + "[-]\n" + date;
            }
            else
            {
                worldSprite.spriteName = string.Empty;
                // With no stored world type, the caption is just the localized word and fileID,
                // with no color markup and no date line.
                lExistSaveText.text = Localization.Get("save_save") + " " + (fileID);
            }
        }
        else
        {
            worldSprite.gameObject.SetActive(false);
            lExistSaveText.gameObject.SetActive(false);
            lText.gameObject.SetActive(true);
            lText.text = Localization.Get("save_empty");
        }
    }

    public override void onClickedButton()
    {
        // Empty slots ignore the click, so the parent only receives the one-based fileID of a file
        // that exists.
        if (!DiggerUtils.fileExistV2(fileName))
        {
            return;
        }
        notifyParentWithId(fileID);
    }

	public int getFileID()
	{
		return fileID;
	}


}
