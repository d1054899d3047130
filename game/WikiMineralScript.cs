/*
 * Fills one wiki entry: a mineral not yet found shows the unknown label for both title and price
 * plus the unknown image, while a found one shows its name, value and picture.
 */
using UnityEngine;

public class WikiMineralScript : MonoBehaviour
{
	public UILabel tvTitle;
	public UI2DSprite spriteImage;
	public UILabel tvPrice;
	
	public void createWikiMineral(WikiData wikiData)
	{			
		bool wasUnlocked = Game.config().checkIfMineralWasFoundForMainMenu(wikiData.mineralID, wikiData.worldID);
		if(!wasUnlocked)
		{
			tvTitle.text = Localization.Get ("wiki_title_unknown");
			tvPrice.text = Localization.Get ("wiki_title_unknown");
			spriteImage.sprite2D = Game.factory().getUnknownForMainMenu();
		}
		else
		{
			tvTitle.text = wikiData.getName();
			tvPrice.text = string.Empty + wikiData.getValue();
			spriteImage.sprite2D = wikiData.getImage();
		}
	}
	
}
