/*
 * Records the field a trigger overlaps while a collider tagged "field" stays inside it. The Field
 * component is found on an ancestor, its grid position goes to fieldToDig and the collider's world
 * position goes to belowFieldPos. Leaving such a collider, or an exception during the lookup such
 * as a missing parent, resets all three.
 */
using UnityEngine;

public class PlayerBoxChooser : MonoBehaviour
{
	public Field belowField;

	private int fieldTag = "field".GetHashCode();

	/// <summary>
	/// (-1, 1) and (-1, -1) are the no-field values that both reset paths write back.
	/// </summary>
	public Vector2 fieldToDig = new Vector2(-1f, 1f);

	public Vector2 belowFieldPos = new Vector2(-1f, -1f);

	/// <summary>
	/// The Field component sits at varying depths above the collider. Its parent's parent is tried
	/// first, then three levels up, then four.
	/// </summary>
	private void OnTriggerStay2D(Collider2D col)
	{
		if (col.tag.GetHashCode() == fieldTag)
		{
			try
			{
				belowField = col.transform.parent.parent.gameObject.GetComponent<Field>();
				if (!belowField)
				{
					belowField = col.transform.parent.parent.parent.gameObject.GetComponent<Field>();
					if (!belowField)
					{
						belowField = col.transform.parent.parent.parent.parent.gameObject.GetComponent<Field>();
						if (!belowField)
						{
							return;
						}
					}
				}
				belowFieldPos = col.gameObject.transform.position;
				fieldToDig = belowField.getFieldPos();
			}
			catch
			{
				fieldToDig = new Vector2(-1f, 1f);
				belowFieldPos = new Vector2(-1f, -1f);
				belowField = null;
			}
		}
	}

	private void OnTriggerExit2D(Collider2D col)
	{
		if (col.tag.GetHashCode() == fieldTag)
		{
			fieldToDig = new Vector2(-1f, 1f);
			belowFieldPos = new Vector2(-1f, -1f);
			belowField = null;
		}
	}
}
