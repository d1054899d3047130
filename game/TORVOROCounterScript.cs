/*
 * Shows a number and an optional icon supplied by a subclass, and switches the button, its
 * TORVOROButton, its collider and the icoClicable marker together according to isClicable. Setup
 * runs from Awake and is public, so it can be run again; the UIButton is looked up only while the
 * cached reference is null.
 */
using UnityEngine;

public abstract class TORVOROCounterScript : TORVOROFunctionsBase
{
	// UI
	private UIButton btnCounter;
	public UILabel lValue;
	public UI2DSprite lIco;
	public GameObject icoClicable;
	public bool clicable = true;

	protected TORVOROCounterScript()
	{
	}
	
	void Awake()
	{
		createCounterScript();
	}
	
	public void createCounterScript()
	{
		if(btnCounter == null)
		{
			btnCounter = GetComponent<UIButton>();
		}

		// Requires UIButton, TORVOROButton, BoxCollider and icoClicable to exist, unlike the auto
		// counter.
		if(isClicable())
		{
			btnCounter.gameObject.GetComponent<TORVOROButton>().enabled = true;
			btnCounter.gameObject.GetComponent<BoxCollider>().enabled = true;
			btnCounter.enabled = true;
			icoClicable.gameObject.SetActive(true);
		}
		else
		{
			btnCounter.gameObject.GetComponent<TORVOROButton>().enabled = false;
			btnCounter.gameObject.GetComponent<BoxCollider>().enabled = false;
			btnCounter.enabled = false;
			icoClicable.gameObject.SetActive(false);
		}

		if(lIco != null)
		{
			lIco.sprite2D = getImage();
		}
		updateValue();
	}
	
	public virtual void updateValue()
	{
		if(lValue == null) { return; }
		// Adding the long to an empty string formats it as text, so the default getValue makes the
		// label read "-1".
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
