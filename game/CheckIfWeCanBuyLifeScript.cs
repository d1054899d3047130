using UnityEngine;

public class CheckIfWeCanBuyLifeScript : CustomTimeRefreshScript
{

	UIButton btnScript;

	public GameObject objDiamond;

	void Awake()
	{
		btnScript = GetComponent<UIButton>();
		updateNumberPerSecond = 30;
	}

	public override void customUpdate()
	{
        {
			// With no active boss life left, the diamond icon is hidden and the button is enabled
			// whatever the diamond balance.
			if (Game.activeBossLife <= 0)
			{
                objDiamond.SetActive(false);
				btnScript.enabled = true;
				btnScript.SetState(UIButtonColor.State.Normal, true);
			}
			else
			{
                objDiamond.SetActive(true);

                if (Game.getDiamonds() < Config.NEW_LIFE_COST)
				{
					btnScript.enabled = false;
					btnScript.SetState(UIButtonColor.State.Disabled, true);
				}
                else
				{
					btnScript.enabled = true;
					btnScript.SetState(UIButtonColor.State.Normal, true);
				}
			}
		}
	}
	
}
