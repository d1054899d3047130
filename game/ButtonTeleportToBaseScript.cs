using UnityEngine;

public class ButtonTeleportToBaseScript : TORVOROButtonBaseScript {

    public UILabel tvTitle;
    public UILabel tvDesc;
    public UISprite imageSprite;

    private UIButton btnInside;

    private int baseID = -10; //-10 == undefinied !

    public override void onAwake()
    {
        // Cached once because the show methods switch this button's enabled state on every
        // refresh.
        btnInside = base.GetComponent<UIButton>();
    }

    protected override void initButton()
    {
        baseID = btnID;
        gameObject.SetActive(true);
        refresh();
    }

    public override void refresh()
    {

        if (baseID == -10)
        {
            this.gameObject.SetActive(false);
            return;
        }

        // Negative IDs other than -10 never index the base arrays; they show as surface entries,
        // and only -2 gets the left-side text.
        if (baseID < 0)
        {
            showAsBuildAtStart();
            return;
        }


        if (Game.game().activeBaseBuilded[baseID])
        {
            showAsBuild();
        }
        else
        {
            showAsUnbuild();
        }
    }

    #region GUI state

    void showAsBuild()
    {
        // The state is reset only when the button reports itself disabled, so repeated refreshes
        // of a built base don't keep reapplying it.
        if (btnInside.isEnabled == false)
        {
            btnInside.enabled = true;
            btnInside.SetState(UIButtonColor.State.Normal, true);
        }

        int[] baseCell = (int[])Game.game().basePosition[baseID];
        tvTitle.text = Localization.Get("dialog_teleport_built");
        // baseCell[1] is the cell row, shown as depth: row 12 reads "- 12 M".
        tvDesc.text = "- " + baseCell[1] + " M";
        imageSprite.spriteName = "action_4";
    }

    void showAsBuildAtStart()
    {

        if (btnInside.isEnabled == false)
        {
            btnInside.enabled = true;
            btnInside.SetState(UIButtonColor.State.Normal, true);
        }

        tvTitle.text = Localization.Get("dialog_teleport_surface_base");
        imageSprite.spriteName = "action_4";
      
        if (baseID == -2)
        {
            tvDesc.text = Localization.Get("dialog_teleport_left_site");
        }else
        {
            tvDesc.text = Localization.Get("dialog_teleport_right_site");
        }
    }

    void showAsUnbuild()
    {
        if (btnInside.isEnabled == true)
        {
            btnInside.enabled = false;
            btnInside.SetState(UIButtonColor.State.Disabled, true);
        }

        tvTitle.text = Localization.Get("dialog_teleport_unbuilt");
        tvDesc.text = Localization.Get("dialog_teleport_unknown");
        imageSprite.spriteName = "action_5";
    }

    #endregion


    public void onClickedTeleport()
    {
        if (baseID == -10)
        {
            return;
        }

        if (InGameController.get() == null)
        {
            return;
        }

        if (baseID == -2)
        {
            InGameController.get().teleportPlayerToCoordinates(79f, 2f);
        }
        else if (baseID == -1)
        {
            InGameController.get().teleportPlayerToCoordinates(108f, 2f);
        }
        else
        {
            int[] baseCell = (int[])Game.game().basePosition[baseID];
            // Cells map to world space by box size, with the row negated so deeper rows sit lower:
            // cell (3, 12) lands at x = 3 * worldBoxSize.x and y = -12 * worldBoxSize.y.
            Vector2 tpPos = new Vector2(baseCell[0] * Game.worldBoxSize.x, baseCell[1] * -Game.worldBoxSize.y);

            InGameController.get().teleportPlayerToCoordinates(tpPos.x, tpPos.y);
        }

        GameController.getMainUI().showActionAs(Localization.Get("action_teleport"), ActionTextType.ACTION_INFO, true);

        notifyParentWithId(-1);
    }
}
