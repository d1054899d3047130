/*
 * Button that shows a reward amount, formatted by Game.showMoney, beside an icon chosen by sprite
 * name.
 */
using UnityEngine;

public class GlobalRewardBtnScript : TORVOROButtonBaseScript {
	public UISprite icoSprite;
	public UILabel tvCount;

    public override void onAwake() {
    }

    public void attachValues(long amount, string spriteID) {
        tvCount.text = Game.showMoney((ulong)amount);
        icoSprite.spriteName = spriteID;
    }

	protected override void initButton() {
	}

	public void showButton() {
	}

	public override void onShowTooltip() {
	}
}
