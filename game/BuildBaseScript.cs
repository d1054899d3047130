using UnityEngine;

/// <summary>
/// One of the seven base sites (GameController.createBases). Reaching an unbuilt site offers the
/// build dialog; a built base opens its three cells as a room that stones and blasts cannot touch,
/// and the teleport list can bring the digger back to it.
/// </summary>
public class BuildBaseScript : MonoBehaviour
{
	public bool isAlreadyBuild;
	public GameObject siteObj;
	public GameObject baseObj;

	/// <summary>
	/// Diamonds for the first base; every further base costs this much more.
	/// </summary>
	public int diamondCostStep = 5;

	private int baseID = -1;
	private int baseX;
	private int baseY;
	private bool playerWasHere;

	/// <summary>
	/// position is {column, row} of the base's middle cell; id indexes activeBaseBuilded.
	/// </summary>
	public void createBase(int[] position, int id)
	{
		baseID = id;
		baseX = position[0];
		baseY = position[1];
		Vector2 pos = GameWorld.getRecountedFieldPos(baseX, baseY);
		transform.position = new Vector3(pos.x, pos.y, transform.position.z);
		updateView();
		if (isAlreadyBuild)
			openBaseCells();
	}

	public string getDiamondCost()
	{
		return string.Empty + getDiamonds();
	}

	public long getMoneyCost()
	{
		if (Config.BASE_COST_VALUE == null || Config.BASE_COST_VALUE.Length == 0)
			return 0;
		return Config.BASE_COST_VALUE[Mathf.Clamp(baseID, 0, Config.BASE_COST_VALUE.Length - 1)];
	}

	private int getDiamonds()
	{
		return diamondCostStep * (baseID + 1);
	}

	private void updateView()
	{
		siteObj.SetActive(!isAlreadyBuild);
		baseObj.SetActive(isAlreadyBuild);
	}

	/// <summary>
	/// The middle cell and its two neighbours become base cells.
	/// </summary>
	private void openBaseCells()
	{
		for (int x = baseX - 1; x <= baseX + 1; x++)
		{
			GameWorldHelper.setWorld(x, baseY, MineralType.mineralBuildBase);
			GameWorldHelper.updateActualStatus(x, baseY);
		}
	}

	/// <summary>
	/// Watches the digger: entering an unbuilt site offers the build, and being in a built base is
	/// passed on to the digger.
	/// </summary>
	private void Update()
	{
		if (baseID < 0 || Time.timeScale <= 0f)
			return;
		Player player = InGameController.getPlayer();
		if (player == null || !player.isReadyToPlay() || player.isPlayerDead())
			return;
		bool isHere = Mathf.Abs(player.getPlayerFieldX() - baseX) <= 1 && player.getPlayerFieldY() == baseY;
		if (isHere == playerWasHere)
			return;
		playerWasHere = isHere;
		if (isAlreadyBuild)
		{
			player.updateIfIsInsideBase(isHere);
			return;
		}
		if (isHere)
			offerBuild();
	}

	private void offerBuild()
	{
		GameController.@get().pauseGame();
		BaseBuildDialog dialog = BaseBuildDialog.create();
		dialog.setDelegate(delegate (int dialogId, TORVORODialogButtonType dialogReturnType)
		{
			if (dialogReturnType == TORVORODialogButtonType.DialogOK && !tryToBuild())
				return;
			GameController.@get().resumeGame();
		});
		dialog.onShowFor(this);
	}

	/// <summary>
	/// Pays the money and the diamonds and builds; without enough of both it shows the failure
	/// message, whose OK resumes the game.
	/// </summary>
	private bool tryToBuild()
	{
		long money = getMoneyCost();
		int diamonds = getDiamonds();
		if (Game.game().activeMoney < money || Game.getDiamonds() < diamonds)
		{
			GameController.@get().showAlwaysDialogMessage(DialogActionsTypes.DIALOG_BUILD_BASE_FAILED_NOT_ENOUGHT_RESOURCES);
			return false;
		}
		Game.game().activeMoney -= money;
		Game.addDiamonds(-(long)diamonds, true);
		isAlreadyBuild = true;
		Game.game().activeBaseBuilded[baseID] = true;
		openBaseCells();
		updateView();
		InGameController.getPlayer().updateIfIsInsideBase(true);
		GameController.getMainUI().showActionAs(Localization.Get("action_base_built", true), ActionTextType.ACTION_INFO, true);
		return true;
	}
}
