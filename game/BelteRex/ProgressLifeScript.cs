/*
 * Drives a progress bar from the game's current and maximum values for one ProgressType, and
 * recolours the bar by fill level. It can also write an optional "current/max" label.
 */
using UnityEngine;

namespace BelteRex
{
    public class ProgressLifeScript : MonoBehaviour 
    {
	    public UILabel tvLifeInfo;
	    public UILabel tvText;
	    public ProgressType  progressType;
		public UISprite spriteBar;
		private UIProgressBar barScript;
		private float onePercent;
		public Color[] colors = {Color.red,Color.yellow,Color.green};
		// Use this for initialization
		void Awake () 
		{
	        print("Awake "+this.name+" "+this.GetType());
	        recalculateOnePercent(Game.game().maxProgressBars[(int)progressType]);
	        this.barScript = this.GetComponent<UIProgressBar>();
	        if(this.barScript != null)
	        {
	            this.barScript.value = Game.game().activeProgressBars[(int)progressType]*onePercent;
	        }
		}

		/// <summary>
		/// For example, a max of 50 gives 0.02, so a current value of 35 fills the bar to 0.7.
		/// </summary>
		public void recalculateOnePercent(float maxValue)
		{
			onePercent = 1f/maxValue;
		}
	    // Update is called once per frame
	    void Update () 
	    {
	        // The max is recomputed every frame, so changes to the game's maximum show up
	        // immediately.
	        recalculateOnePercent(Game.game().maxProgressBars[(int)progressType]);
	        if(this.barScript != null)
	        {
	            this.barScript.value = Game.game().activeProgressBars[(int)progressType]*onePercent;
	        }
	        updateColor();
	        if(tvLifeInfo == null)
	        {
	            return;
	        }
	        // Both values are truncated to int, so 35.9 of 50 shows as "35/50".
	        tvLifeInfo.text = string.Empty + (int)Game.game().activeProgressBars[(int)progressType] + "/" + (int)Game.game().maxProgressBars[(int)progressType];
	    }

	    void updateColor()
		{
			if(barScript == null || spriteBar == null || colors.Length ==0)
			{
				return;
			}
			float value = barScript.value;
			// The thresholds are strict: a value of exactly 0.7 gives the yellow entry, and
			// exactly 0.3 gives red.
			if(value > 0.7f)
			{
				spriteBar.color = colors[2];
			}else if(value > 0.3f)
			{
				spriteBar.color = colors[1];
			}else {
				spriteBar.color = colors[0];
			}
		}
	}
}
