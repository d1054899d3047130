/// <summary>
/// Static access to Game.game().activeFieldArray, indexed [x][y], with each byte holding a
/// MineralType. Reads go through getWorldPriv, which supplies values for cells outside the array.
/// updateWorld refuses cells holding immortal or build-base values and then refreshes the visible
/// tile. setWorld writes the raw byte without a refresh. Array writes are made under
/// Game.get().lockThis.
/// </summary>
public class GameWorldHelper
{
    public GameWorldHelper()
    {
    }


    public static MineralType getMapWorldField(int x, int y)
    {
        return getWorldPriv(x, y);
    }

    public static MineralType getWorld(int x, int y)
    {
        return getWorldPriv(x, y);
    }

    public static bool updateWorld(MineralType newValue, int x, int y)
    {
        return updateWorldPriv(newValue, x, y, false);
    }

    /// <summary>
    /// Bounds-checked raw write with no tile refresh; returns false outside the map.
    /// </summary>
    public static bool setWorld(int x, int y, MineralType newValue)
    {
        if (x < 0 || y < 0)
            return false;
        if (x >= GameProperties.mapXMaximum || y >= GameProperties.mapYMaximum)
            return false;
        lock (Game.get().lockThis)
        {
            Game.game().activeFieldArray[x][y] = (byte)newValue;
        }
        return true;
    }

    /// <summary>
    /// Reapplies the value getWorldPriv reports for the cell, refreshing the tile if its type
    /// differs.
    /// </summary>
    public static void updateActualStatus(int x, int y)
    {
        if (x < 0 || y < 0)
            return;
        if (x >= GameProperties.mapXMaximum || y >= GameProperties.mapYMaximum)
            return;
        reinitFieldFor(getWorldPriv(x, y), x, y);
    }

    public static bool updateWorldIfNotImmortal(MineralType newValue, int x, int y)
    {
        return updateWorldPriv(newValue, x, y, false);
    }

    /// <summary>
    /// Empty, digging, all four explosion types and wood holders count as empty. Build base and
    /// every other type, including cells outside the map read as immortal, count as solid.
    /// </summary>
    public static bool isEmptyInWorld(int x, int y)
    {
        MineralType mt = getWorldPriv(x, y);
        if (mt == MineralType.mineralNone)
            return true;
        if (mt == MineralType.mineralBuildBase)
            return false;
        if (mt == MineralType.mineralNoneDigging || mt == MineralType.MineralExplosion || mt == MineralType.MineralExplosion2)
            return true;
        if (mt == MineralType.MineralGasExplosion || mt == MineralType.MineralLawaExplosion)
            return true;
        if (mt == MineralType.mineralWoodHolder)
            return true;
        return false;
    }

    /// <summary>
    /// Stricter than isEmptyInWorld: only mineralNone counts.
    /// </summary>
    public static bool isEmptyForStones(int x, int y)
    {
        MineralType mt = getWorldPriv(x, y);
        if (mt == MineralType.mineralNone)
            return true;
        return false;
    }

    /// <summary>
    /// Rows past mapYBoundary form a fixed area. It is all immortal once isBossDead &gt; 1. The
    /// first row is open only at x = 3, the next seven rows are open for 0 &lt; x &lt; 22, and
    /// everything else is immortal.
    /// </summary>
    private static MineralType getWorldPriv(int x, int y)
    {
        if (y > GameProperties.mapYBoundary)
        {
            if (Game.game().isBossDead > 1)
                return MineralType.mineralImmortal;

            // With B as mapYBoundary: y = B+1 with x = 3 is open, y = B+5 with x = 10 is open, and
            // y = B+9 is immortal.
            if (y == GameProperties.mapYBoundary + 1)
            {
                if (x == 3)
                    return MineralType.mineralNone;
                return MineralType.mineralImmortal;
            }
            if (y > GameProperties.mapYBoundary + 1 && y < GameProperties.mapYBoundary + 9)
            {
                if (x > 0 && x < 22)
                    return MineralType.mineralNone;
                return MineralType.mineralImmortal;
            }
            else
                return MineralType.mineralImmortal;
        }
        // Fixed immortal cells in the top row at the listed x positions.
        if (y == 0)
        {
            if (x == 60 || x == 61 || x == 62)
                return MineralType.mineralImmortal;
            if (x == 83 || x == 84 || x == 85)
                return MineralType.mineralImmortal;
        }

        // These checks must come before the array read. Left of the map is immortal, above the map
        // is empty (including the top-left corner), and beyond the maximum x or y is immortal.
        if (x < 0 && y < 0)
            return MineralType.mineralNone;
        if (x < 0)
            return MineralType.mineralImmortal;
        if (y < 0)
            return MineralType.mineralNone;
        if (x >= GameProperties.mapXMaximum || y >= GameProperties.mapYMaximum)
            return MineralType.mineralImmortal;
        return (MineralType)getFromArray(x, y);
    }

    /// <summary>
    /// Out-of-bounds writes return false without touching the array.
    /// </summary>
    private static bool updateWorldPriv(MineralType newValue, int x, int y, bool force = true)
    {
        if (x < 0 || y < 0)
            return false;
        if (x >= GameProperties.mapXMaximum || y >= GameProperties.mapYMaximum)
            return false;

        return updateField(newValue, force, x, y);
    }

    /// <summary>
    /// The array is written only when the value changes. The visible tile is refreshed when its
    /// cached type differs, and nothing more happens before the game world exists.
    /// </summary>
    private static void reinitFieldFor(MineralType newValue, int fX, int fY)
    {
        byte actualV = getFromArray(fX, fY);
        if (actualV != (byte)newValue)
        {
            lock (Game.get().lockThis)
            {
                Game.game().activeFieldArray[fX][fY] = (byte)newValue;
            }
        }

        if (GameController.getGameWorld() == null)
            return;

        Field f = GameController.getGameWorld().getField(fX, fY);
        if (f != null)
        {
            if (f.getMineralType() != newValue)
                f.refreshField();
        }
    }

    /// <summary>
    /// No bounds check; every caller validates x and y first.
    /// </summary>
    private static byte getFromArray(int fx, int fy)
    {
        return Game.game().activeFieldArray[fx][fy];
    }

    /// <summary>
    /// A cell holding immortal or build base is never overwritten. Every other write proceeds, even
    /// to the same value.
    /// </summary>
    private static bool updateField(MineralType newValue, bool forceUpdate, int fX, int fY)
    {
        byte actualV = getFromArray(fX, fY);

        if (actualV == (byte)MineralType.mineralImmortal || actualV == (byte)MineralType.mineralBuildBase)
            return false;
        reinitFieldFor(newValue, fX, fY);
        return true;
    }
}
