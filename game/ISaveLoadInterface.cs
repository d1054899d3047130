/// <summary>
/// Listener of the save and load panel.
/// </summary>
public interface ISaveLoadInterface
{
	void onCloseDialog();

	void onSaveGameDelegate(string toSave, int id);

	void onLoadGameDelegate(string toLoad);
}
