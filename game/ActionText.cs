/// <summary>
/// Plain holder pairing a text string with its ActionTextType; both fields start unset.
/// </summary>
public class ActionText
{
	public string text;
	public ActionTextType textType;
	
	public ActionText ()
	{
	}
}
