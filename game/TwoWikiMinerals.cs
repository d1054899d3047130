/*
 * Holds two wiki mineral entries; initWith fills both, and the button needs no setup of its own.
 */
using UnityEngine;

public class TwoWikiMinerals : TORVOROButtonBaseScript
{
    public WikiMineralScript one;
	public WikiMineralScript two;
	
	public void initWith(WikiData oneData, WikiData twoData)
	{
		this.one.createWikiMineral(oneData);
		this.two.createWikiMineral(twoData);
	}

    protected override void initButton()
    {
    }
}
