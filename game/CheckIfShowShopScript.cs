/*
 * Shows and enables the button only while the boss still has life and the diamonds are below
 * Config.NEW_LIFE_COST; otherwise it shrinks the button to zero scale and disables it.
 */
using UnityEngine;

public class CheckIfShowShopScript : CustomTimeRefreshScript 
{
	UIButton btnScript;
	
	

	// Use this for initialization
	void Awake ()
    {

        btnScript = GetComponent<UIButton>();

        // Starts hidden, so nothing shows before the first refresh.
        transform.localScale = new Vector3(0, 0, 0);

        
        updateNumberPerSecond = 30f;
        
		
	}


    public override void customUpdate()
    {
        if (Game.activeBossLife <= 0 || Game.getDiamonds() >= Config.NEW_LIFE_COST)
        {

            transform.localScale = new Vector3(0, 0, 0);

            btnScript.enabled = false;
            btnScript.SetState(UIButtonColor.State.Disabled, true);
            return;
        }

        transform.localScale = new Vector3(1, 1, 1);

        btnScript.enabled = true;
        btnScript.SetState(UIButtonColor.State.Normal, true);



    }

	
	
}
