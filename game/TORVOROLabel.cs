using UnityEngine;
using System.Collections;

public class TORVOROLabel : MonoBehaviour 
{
	private UILabel labelNormal;
	private float updateTextTime = -1;
	private ArrayList arrayActionLabel;
	private ArrayList actionArray;
	void Awake()
	{
		labelNormal = GetComponent<UILabel>();
		createActionLabel();
	}

	// Update is called once per frame
	void Update ()
	{
		updateText();
	}

	void updateText()
	{
		updateActionTextAnimation();
		if(updateTextTime < 0)
		{
			return;
		}
		updateTextTime-=Time.deltaTime;
	}

	/// <summary>
	/// Texts are queued and handed out first in, first out.
	/// </summary>
	public void showActionAs(string text,ActionTextType type)
	{
		if(actionArray == null)
			actionArray = new ArrayList();
	
		ActionText aText = new ActionText();
		aText.text = text;
		aText.textType = type;
		actionArray.Add(aText);
	}

	void updateActionTextAnimation()
	{
		// Takes at most one queued text per frame, and only while updateTextTime is not positive.
		if(actionArray == null || actionArray.Count <= 0 || updateTextTime > 0 || arrayActionLabel == null)
			return;
		
		ActionText text = (ActionText)actionArray[0];
		// The first inactive pooled label gets the text; if all ten are active it stays queued for
		// a later frame.
		foreach(GameObject auxObject in arrayActionLabel)
		{
			if(auxObject.activeSelf)
				continue;

			actionArray.RemoveAt(0);
			UILabel changeLabel = auxObject.GetComponent<UILabel>();
			changeLabel.text = string.Empty+text.text;
			// ACTION_TEXT_COLORS is indexed by ActionTextType, so it needs an entry per value.
			changeLabel.color =Config.ACTION_TEXT_COLORS[(int)text.textType] ;
			auxObject.SetActive(true);
			return;
		}
	}

	/// <summary>
	/// Builds a pool of ten hidden copies of this label, parented here at unit scale. The copies
	/// come from a template without this script, made under an inactive holder so that it never
	/// wakes: a copy builds no pool of its own and carries none of the copies made before it.
	/// </summary>
	void createActionLabel()
	{
		arrayActionLabel = new ArrayList();
		GameObject holder = new GameObject();
		holder.SetActive(false);
		GameObject template = GameObject.Instantiate(this.labelNormal.gameObject, holder.transform);
		DestroyImmediate(template.GetComponent<TORVOROLabel>());
		for(int i=0;i<10;i++)
		{
			GameObject auxObject = GameObject.Instantiate(template);
			auxObject.transform.SetParent(transform);
			auxObject.transform.localScale = new Vector3(1,1,1);
			auxObject.SetActive(false);
			arrayActionLabel.Add(auxObject);
		}
		Destroy(holder);
	}

	/// <summary>
	/// Deactivating returns the label to the pool.
	/// </summary>
	public void onActionTextEnd(GameObject endObject)
	{
		endObject.SetActive(false);
	}
}
