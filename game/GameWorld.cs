/*
 * Concrete tile grid. World rows are stored with y negated, and the refresh and action passes cast
 * each recycled object to Field.
 */
using UnityEngine;
public class GameWorld : MapXY
{
    public GameWorld() : base()
    {
    }

    public void pauseResumeGameWorld(bool isPause)
    {
        worldParentObj.SetActive(!isPause);
    }

    /// <summary>
    /// MapXY.Awake calls this before createGameWorld, so mapX must be settled here. A height/width
    /// ratio between 0.74 and 0.76 (768/1024 = 0.75) sets it to 12.
    /// </summary>
    public override void onAwake()
    {
        float ratio = (float)Screen.height / (float)Screen.width;
        TORVOROBaseAbstract.d("Ratio " + ratio + " W: " + Screen.width + " H: " + Screen.height);
        if (ratio > 0.74 && ratio < 0.76)
            mapX = 12;
    }

    /// <summary>
    /// y is negated to match the grid's internal rows; GameWorldHelper passes positive world rows.
    /// </summary>
    public Field getField(int x, int y)
    {
        return (Field)getFieldFor(x, -y);
    }

    /// <summary>
    /// World rows grow downward. For example, row 3 lies at three box heights below the origin.
    /// </summary>
    public static Vector2 getRecountedFieldPos(int x, int y)
    {
        return new Vector2(x * Game.worldBoxSize.x, y * -Game.worldBoxSize.y);
    }

    public override void onRefreshWorldItems()
    {
    }

    protected override void refreshReplacableField(IReplacebleXYObject ro)
    {
        if (ro == null)
            return;
        Field field = (Field)ro;
        field.refreshField();
    }

    protected override void updateActionForReplacableField(IReplacebleXYObject ro)
    {
        if (ro == null)
            return;
        Field field = (Field)ro;
        field.updateFieldActions();
    }
}
