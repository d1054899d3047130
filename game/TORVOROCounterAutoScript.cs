/*
 * Shows a number and an optional icon, and switches the object's UIButton, TORVOROButton and
 * BoxCollider on or off together; subclasses supply the value, the sprite and clickability through
 * the three virtual getters. Setup runs from both Awake and Start, so it happens twice per object,
 * and each run sets updateNumberPerSecond to 4.0.
 */
using UnityEngine;
 
public abstract class TORVOROCounterAutoScript : TORVOROCustomTimeRefreshScript
{
    // UI
	private UIButton btnCounter;
	public UILabel lValue;
	public UI2DSprite lIco;
	public GameObject icoClicable;

	protected TORVOROCounterAutoScript()
	{
	}

	void Awake()
	{
        this.createCounterScript();
    }

    void Start()
    {
        this.createCounterScript();
    }

    private void createCounterScript()
	{
        this.updateNumberPerSecond = 4.0f;

		btnCounter = GetComponent<UIButton>();
	    // Without a UIButton on this object, setup ends here and leaves the icon and label unset.
	    if (btnCounter == null)
        {
	        return;
        }

	    if (this.isClicable())
	    {
	        btnCounter.gameObject.GetComponent<TORVOROButton>().enabled = true;
	        btnCounter.gameObject.GetComponent<BoxCollider>().enabled = true;
	        btnCounter.enabled = true;
	    }
	    else
	    {
	        btnCounter.gameObject.GetComponent<TORVOROButton>().enabled = false;
	        btnCounter.gameObject.GetComponent<BoxCollider>().enabled = false;
	        btnCounter.enabled = false;
	    }

		if(lIco != null)
		{
			lIco.sprite2D = getImage();
		}
        this.updateValue();
	}

	public virtual void updateValue()
	{
		if(lValue == null) { return; }
		lValue.text = string.Empty + getValue();
	}

	protected virtual long getValue()
	{
		return -1;
	}
	
	protected virtual Sprite getImage()
	{
		return null;
	}
	
	protected virtual bool isClicable()
	{
		return false;
	}
}
