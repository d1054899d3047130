using UnityEngine;

/// <summary>
/// Scenes 2-4, the worlds: GameController and InGameController with the world grid, the player,
/// the arrows, the follow camera and the background movers. The HUD panels come from
/// GameController itself (GameActions, MapActions, UserPanelActions, PanelMyShoopsActions).
/// </summary>
public static partial class Scenes
{
	private static void buildWorld(int world)
	{
		Transform root = make("UIRoot", null, typeof(UIRoot)).transform;

		Player player = buildPlayer();
		Camera cam = buildCamera(player.transform);
		GameWorld gameWorld = buildGameWorld(player.transform);

		GameObject controllerObj = make("GameController", null, typeof(GameController));
		GameController controller = controllerObj.GetComponent<GameController>();
		controller.baseBuilder = (GameObject)Resources.Load("World/BaseBuilder");
		controller.bossObj = make("Boss", null, typeof(BossController)).GetComponent<BossController>();
		controller.staticForegroundObjects = buildForeground();
		controller.gameWorldObj = gameWorld;
		controller.infoDialogUI = panel<InfoDialogAction>("infoDialogUI", root);
		Resources.fillPlaceholders(controller.infoDialogUI.gameObject);
		controller.infoDialogUI.gameObject.SetActive(false);
		controller.achevementDialog = buildAchievementDialog(root);

		InGameController inGame = make("InGameController", null, typeof(InGameController)).GetComponent<InGameController>();
		inGame.player1 = player;
		inGame.gameWorld = gameWorld;
		inGame.onePlayerCamera = cam;

		// The arrows are named after DiggerInputManager's fields: leftArrow, rightArrow, topArrow,
		// bottomArrow.
		makeFilled("DiggerInputManager", root, typeof(DiggerInputManager));

		buildBackground(cam, player.transform);
		buildDigEffects(gameWorld.transform, root);
		buildMap(player.transform);
		for (int level = 0; level < 4; level++)
		{
			giveDiggerController("Players/digger_" + level);
			giveStoneChecker("Players/digger_" + level);
		}
	}

	/// <summary>
	/// The digger models' animator controller (the asset is not in the repository): each state
	/// plays its Spine animation (TORVOROSpineAnimationScript), and DiggerAnimations' parameters
	/// lead between them.
	/// </summary>
	private static void giveDiggerController(string prefab)
	{
		Animator animator = ((GameObject)Resources.Load(prefab)).GetComponent<Animator>();
		if (animator.runtimeAnimatorController != null)
			return;
		RuntimeAnimatorController c = new RuntimeAnimatorController();
		c.addState("idle", spine("idle", true));
		c.addState("fly", spine("fly", true));
		c.addState("digDown", spine("dig_down", true));
		c.addState("digHorizontal", spine("dig_side", true));
		c.addState("sleep", spine("sleep", true));
		c.addState("dead", spine("death", false));
		c.addTransition(null, "digDown", true, "digDown");
		c.addTransition(null, "digHorizontal", true, "digHorizontal");
		c.addTransition(null, "isDead", true, "dead");
		c.addTransition("dead", "isDead", false, "idle");
		c.addTransition("digDown", "isDigging", false, "idle");
		c.addTransition("digHorizontal", "isDigging", false, "idle");
		c.addTransition("idle", "isFlying", true, "fly");
		c.addTransition("fly", "isFlying", false, "idle");
		c.addTransition("idle", "sleep", true, "sleep");
		c.addTransition("sleep", "sleep", false, "idle");
		animator.runtimeAnimatorController = c;
	}

	private static TORVOROSpineAnimationScript spine(string animation, bool loop)
	{
		TORVOROSpineAnimationScript script = ScriptableObject.CreateInstance<TORVOROSpineAnimationScript>();
		script.animationName = animation;
		script.isLoop = loop;
		return script;
	}

	/// <summary>
	/// The Player; its model (Players/digger_N) is made by InGameController.
	/// </summary>
	private static Player buildPlayer()
	{
		GameObject go = make("Player", null, typeof(Player));
		Player player = go.GetComponent<Player>();
		player.particleGlobalEmitter = emitter("particleGlobalEmitter", go.transform, 1);
		player.bossStartStopParticles = particles("bossStartStopParticles", go.transform);
		player.diggingParticles = particles("diggingParticles", go.transform);
		return player;
	}

	/// <summary>
	/// The main camera follows the player (TORVOROCamera2DFollow) and can shake.
	/// </summary>
	private static Camera buildCamera(Transform player)
	{
		GameObject go = make("Main Camera", null, typeof(Camera), typeof(TORVOROCamera2DFollow), typeof(TORVOROCameraShakeScript));
		go.tag = "MainCamera";
		go.transform.position = new Vector3(0f, 0f, -10f);
		go.GetComponent<TORVOROCamera2DFollow>().target = player;
		return go.GetComponent<Camera>();
	}

	/// <summary>
	/// The world grid with its Field template, which GameWorld clones once per visible cell.
	/// </summary>
	private static GameWorld buildGameWorld(Transform player)
	{
		GameObject go = make("GameWorld", null, typeof(GameWorld));
		GameWorld gameWorld = go.GetComponent<GameWorld>();
		gameWorld.worldParentObj = make("worldParent", go.transform);
		gameWorld.oneLineXObj = buildField(go.transform);
		gameWorld.movableObject = player;
		return gameWorld;
	}

	/// <summary>
	/// One tile: the back layer, the collision objects, the particles of lava, gas, water and
	/// thunder, and the inside with ground, mineral, dig mask and the special layer that carries
	/// FieldActionsScript (gas, lava, stone, holder, water and thunder views).
	/// </summary>
	private static Field buildField(Transform parent)
	{
		GameObject go = make("Field", parent, typeof(Field));
		go.SetActive(false);
		Field field = go.GetComponent<Field>();
		Transform t = go.transform;
		field.backField = make("backField", t, typeof(SpriteRenderer));
		field.collisions = make("collisions", t);
		field.collisionsFallingChecker = make("collisionsFallingChecker", t);
		field.particleEmiter = emitter("particleEmiter", t, 4);

		FieldInsideScript inside = make("inside", t, typeof(FieldInsideScript)).GetComponent<FieldInsideScript>();
		field.mInsideMineral = inside;
		Transform it = inside.transform;
		inside.groundObj = make("groundObj", it, typeof(SpriteRenderer));
		inside.fieldSprite = inside.groundObj.GetComponent<SpriteRenderer>();
		inside.mineralObj = make("mineralObj", it, typeof(SpriteRenderer));
		inside.mineralSprite = inside.mineralObj.GetComponent<SpriteRenderer>();
		inside.alphaSprite = make("alphaSprite", it, typeof(SpriteRenderer));
		inside.alphaSprite.SetActive(false);

		inside.specialObj = make("specialObj", it, typeof(Animator), typeof(FieldActionsScript));
		Transform st = inside.specialObj.transform;
		emitter(inside.specialObj, 2);
		FieldActionsScript actions = inside.specialObj.GetComponent<FieldActionsScript>();
		inside.fieldScript = actions;
		actions.gas = make("gas", st);
		actions.lawa = make("lawa", st);
		actions.holder = make("holder", st);
		actions.water = make("water", st);
		actions.thunder = make("thunder", st);
		// The stone's first child holds its collider; the stone starts hidden.
		actions.stone = make("stone", st);
		BoxCollider2D stoneCollider = make("stoneCollider", actions.stone.transform, typeof(BoxCollider2D)).GetComponent<BoxCollider2D>();
		stoneCollider.size = Game.worldBoxSize;
		stoneCollider.enabled = false;
		actions.stone.SetActive(false);
		giveFieldHazards(field, actions, stoneCollider);
		return field;
	}

	/// <summary>
	/// A particle player (TORVOROStartStopParticleScript) over one particle system.
	/// </summary>
	private static TORVOROStartStopParticleScript particles(string name, Transform parent)
	{
		GameObject go = make(name, parent, typeof(ParticleSystem), typeof(TORVOROStartStopParticleScript));
		TORVOROStartStopParticleScript script = go.GetComponent<TORVOROStartStopParticleScript>();
		script.particles = new ParticleSystem[] { go.GetComponent<ParticleSystem>() };
		return script;
	}

	private static FieldParticleEmiterScript emitter(string name, Transform parent, int count)
	{
		return emitter(make(name, parent), count);
	}

	/// <summary>
	/// A FieldParticleEmiterScript on go with count particle players, one a slot.
	/// </summary>
	private static FieldParticleEmiterScript emitter(GameObject go, int count)
	{
		FieldParticleEmiterScript script = go.AddComponent<FieldParticleEmiterScript>();
		script.particles = new TORVOROStartStopParticleScript[count];
		for (int i = 0; i < count; i++)
			script.particles[i] = particles("particles_" + i, go.transform);
		return script;
	}

	/// <summary>
	/// The wiki panel that slides in at the first find of a mineral; a click on it closes it.
	/// </summary>
	private static AchievementPanelScript buildAchievementDialog(Transform root)
	{
		GameObject go = make("achevementDialog", root, typeof(Animator), typeof(AchievementPanelScript), typeof(UIButton));
		Resources.fillPlaceholders(go);
		AchievementPanelScript dialog = go.GetComponent<AchievementPanelScript>();
		EventDelegate.Add(go.GetComponent<UIButton>().onClick, new EventDelegate(dialog, "onClickOnPanel"));
		go.SetActive(false);
		return dialog;
	}

	/// <summary>
	/// The surface decorations GameController shows only near the surface: two scrolling layers.
	/// </summary>
	private static GameObject buildForeground()
	{
		GameObject go = make("StaticForeground", null);
		GameObject bushes = make("bushes", go.transform, typeof(SpriteRenderer), typeof(ParalaxForegroundAtoB));
		bushes.transform.position = new Vector3(0f, 1.5f, 1f);
		ParalaxForegroundAtoB atoB = bushes.GetComponent<ParalaxForegroundAtoB>();
		atoB.startPos = 0f;
		atoB.endPos = Config.MAX_WORLD_X * Game.worldBoxSize.x;
		atoB.scrollSpeed = 0.5f;
		GameObject birds = make("birds", go.transform, typeof(SpriteRenderer), typeof(ParalaxForeground));
		birds.transform.position = new Vector3(64f, 8f, 1f);
		birds.GetComponent<ParalaxForeground>().scrollSpeed = 0.01f;
		return go;
	}

	/// <summary>
	/// The background: a camera behind the world that clears with the sky or the ground colour
	/// and keeps the side walls level with the player (MovableCamera), the ground tiles
	/// (MovableGround), the sky (MovableSky), the grass (MovableGrass), the hills
	/// (MovableHorizontal) and the clouds (MovableHorizontalArea). Their second target is where
	/// the map view looks, which is the player while no map is built.
	/// </summary>
	private static void buildBackground(Camera mainCam, Transform player)
	{
		Transform camT = mainCam.transform;
		float worldWidth = Config.MAX_WORLD_X * Game.worldBoxSize.x;
		Vector2 tileSize = new Vector2(10.24f, 10.24f);

		GameObject back = make("BackgroundCamera", null, typeof(Camera), typeof(MovableCamera));
		back.GetComponent<Camera>().depth = -1f;
		MovableCamera movCam = back.GetComponent<MovableCamera>();
		movCam.skyColor = new Color(0.4f, 0.7f, 1f, 1f);
		movCam.fieldColor = new Color(0.25f, 0.15f, 0.1f, 1f);
		movCam.player = player;
		movCam.leftSite = make("leftWall", null, typeof(SpriteRenderer)).transform;
		movCam.leftSite.position = new Vector3(-Game.worldBoxSize.x, 0f, 1f);
		movCam.rightSite = make("rightWall", null, typeof(SpriteRenderer)).transform;
		movCam.rightSite.position = new Vector3(worldWidth, 0f, 1f);

		GameObject ground = make("Ground", null, typeof(MovableGround));
		MovableGround movGround = ground.GetComponent<MovableGround>();
		movGround.objectSize = tileSize;
		movGround.backgroundObject = make("groundTile", ground.transform, typeof(SpriteRenderer));
		movGround.movableObjectPos = camT;
		movGround.movableObjectPosSecond = player;
		movGround.maxTop = 0f;

		GameObject sky = make("Sky", null, typeof(SpriteRenderer), typeof(MovableSky));
		MovableSky movSky = sky.GetComponent<MovableSky>();
		movSky.movableObjectPos = camT;
		movSky.movableObjectPosSecond = player;

		GameObject grass = make("Grass", null, typeof(MovableGrass));
		MovableGrass movGrass = grass.GetComponent<MovableGrass>();
		movGrass.objectSize = tileSize;
		movGrass.movableObjectPos = camT;
		movGrass.movableObjectPosSecond = player;
		movGrass.leftTop = grassTile("leftTop", grass.transform, 0f, 0.9f);
		movGrass.rightTop = grassTile("rightTop", grass.transform, tileSize.x, 0.9f);
		movGrass.groundLeftTop = grassTile("groundLeftTop", grass.transform, 0f, 0f);
		movGrass.groundRightTop = grassTile("groundRightTop", grass.transform, tileSize.x, 0f);

		GameObject hills = make("Hills", null, typeof(SpriteRenderer), typeof(MovableHorizontal));
		hills.transform.position = new Vector3(0f, 4f, 5f);
		hills.GetComponent<MovableHorizontal>().playerPos = camT;

		GameObject clouds = make("Clouds", null, typeof(MovableHorizontalArea));
		MovableHorizontalArea area = clouds.GetComponent<MovableHorizontalArea>();
		area.movableObjectToClone = (GameObject)Resources.Load("World/Cloud");
		area.posY = 9f;
		area.width = worldWidth / 4f;
		area.countOfClones = 5;
		area.whenToDissapear = -area.width;
		area.velocity = 0.3f;
	}

	/// <summary>
	/// The dig effects a caller can play: the dig animation over a cell (DiggableFieldScript,
	/// whose sprite size is one cell) and the mineral that flies to the backpack button
	/// (MineralToBackpackScript, hidden until played).
	/// </summary>
	private static void buildDigEffects(Transform world, Transform root)
	{
		GameObject dig = make("digEffect", world, typeof(Animator), typeof(SpriteRenderer), typeof(DiggableFieldScript));
		dig.GetComponent<SpriteRenderer>().size = Game.worldBoxSize;
		GameObject mineral = make("mineralToBackpack", root, typeof(MineralToBackpackScript));
		mineral.GetComponent<MineralToBackpackScript>().sprite = make("sprite", mineral.transform, typeof(UI2DSprite)).GetComponent<UI2DSprite>();
		mineral.SetActive(false);
	}

	private static GameObject grassTile(string name, Transform parent, float x, float y)
	{
		GameObject go = make(name, parent, typeof(SpriteRenderer));
		go.transform.position = new Vector3(x, y, 1f);
		return go;
	}
}
