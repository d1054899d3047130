using UnityEngine;

public class TwoWikiMinerals : TORVOROButtonBaseScript
{
    public WikiMineralScript one;
	public WikiMineralScript two;
	
	public void initWith(WikiData oneID, WikiData twoID)
	{
		// Both child views must be assigned in the inspector.
		this.one.createWikiMineral(oneID);
		this.two.createWikiMineral(twoID);
	}

    protected override void initButton()
    {
    }
}
