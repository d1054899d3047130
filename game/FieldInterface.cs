/// <summary>
/// Base for world tiles: placing at a grid cell and refreshing from world data.
/// </summary>
public abstract class FieldInterface : IReplacebleXYObject
{
    public abstract void initAsField(int x, int y, bool canFinish);

    public abstract void refreshField();
}
