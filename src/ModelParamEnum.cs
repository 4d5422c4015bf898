/// <summary>
/// Registry of every spawn parameter kind. Each static field is built in order by one of the create
/// helpers, which gives it an indexInEnum equal to its slot in ALL and appends it there; getFromId
/// and getFromIndex then search that list, returning NULL when nothing matches. Because C# runs
/// static field initializers in text order, ALL must stay above the entries, and inserting,
/// removing or moving an entry shifts the index of every entry after it, changing which parameter
/// an index stored elsewhere resolves to.
/// </summary>
public class ModelParamEnum
{
	static int _id = 0; 
	/// <summary>
	/// Holds the registered parameters in creation order; its length is read by each create helper
	/// as the next index, so it must be initialised before any entry below.
	/// </summary>
	public static VectorFlash<ModelParam> ALL = new VectorFlash<ModelParam>();
	/// <summary>
	/// Built directly with index -1 and never pushed into ALL, so getFromIndex(-1) reaches it
	/// through the range check rather than a lookup, and getNum does not count it.
	/// </summary>
	public static ModelParam NULL = new ModelParam(string.Empty, -1, ModelParamTypeEnum.NULL);
	/// <summary>
	/// First entry, index 0; created through createPosition so createMeta yields a
	/// MetaSpawnParamPosition rather than a plain MetaParam.
	/// </summary>
	public static ModelParamPosition POSITION = createPosition("pos");
	/// <summary>
	/// Index 1; created through createTimeline so its metas are MetaSpawnTimeline objects.
	/// </summary>
	public static ModelParamTimeline TIMELINE = createTimeline("timeline");
	public static ModelParam SIDE_CHOICE = create("modelSide", ModelParamTypeEnum.SIDE_CHOICES);
	public static ModelParam BACKGROUND_CHOICE = create("modelBackground", ModelParamTypeEnum.BACKGROUND_CHOICES);
	/// <summary>
	/// Index 4, registered with an empty choice list; createCustomChoices builds variants of this
	/// entry that carry real choices.
	/// </summary>
	public static ModelParam CUSTOM_CHOICE = create("customChoice", ModelParamTypeEnum.createCustomChoice(new VectorFlash<ModelBase>()));
	/// <summary>
	/// From here most entries differ only in id and value type; SIZE sits at index 5.
	/// </summary>
	public static ModelParam SIZE = create("size", ModelParamTypeEnum.NUMBER_VALUE);
	/// <summary>
	/// Uses the plain number type, unlike DIRECTION_SELECT at the end, which has its own type.
	/// </summary>
	public static ModelParam DIRECTION = create("direction", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam SPEED = create("speed", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam HEIGHT = create("height", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam WIDTH = create("width", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam WIDTH_SPEED = create("widthSpeed", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam WIDTH_RANDOM = create("widthRandom", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam BPM = create("bpm", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam NUM_SPIKES = create("spikes", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam ROTATION_OFFSET = create("rotOffset", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam ROTATE_SPEED = create("rotateSpeed", ModelParamTypeEnum.NUMBER_VALUE);
	/// <summary>
	/// String-typed entries like this one get their default copied as raw text by
	/// ModelParam.setValueToDefault.
	/// </summary>
	public static ModelParam TEXT = create("text", ModelParamTypeEnum.STRING_VALUE);
	/// <summary>
	/// Bool entries are reset through setValueAsBool, so their default reads true only for the text
	/// 1 or true.
	/// </summary>
	public static ModelParam DRAW_WARNING = create("drawWarning", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam DONT_FLASH_WHITE = create("dontFlashWhite", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam NAME = create("name", ModelParamTypeEnum.STRING_VALUE);
	public static ModelParam PRCT_SPAWN_ON_PLAYER = create("prctSpawnOnPlayer", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam TARGET = create("target", ModelParamTypeEnum.TARGET);
	public static ModelParam EXTERNAL_FILE = create("externalFile", ModelParamTypeEnum.EXTERNAL_FILE);
	public static ModelParam ENEMY_SELECT = create("enemySelect", ModelParamTypeEnum.ENEMY_SELECT);
	public static ModelParam NUM = create("num", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam WIGGLE_SPEED = create("wiggleSpeed", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam WIGGLE_ANGLE = create("wiggleAngle", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam LIMIT = create("limit", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam DELAY_BETWEEN_DOT = create("delayBetweenDot", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam DIST_BETWEEN_DOT = create("distBetweenDot", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam PLACE_ON_GRID = create("placeOnGrid", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam LIMIT_TO_OUTRO = create("limitToOutro", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam AUTO_SHAKE_CAM = create("autoShakeCam", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam SHADOW_VISIBLE = create("shadowVisible", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam START_FROM_EDGE = create("startFromEdge", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam SHAKE_ON_IDLE = create("shakeOnIdle", ModelParamTypeEnum.BOOL_VALUE);
	/// <summary>
	/// Uses the CUSTOM_CHOICES type from ModelParamTypeEnum, not the per-call type that
	/// createCustomChoice builds for CUSTOM_CHOICE.
	/// </summary>
	public static ModelParam VISUAL = create("visual", ModelParamTypeEnum.CUSTOM_CHOICES);
	public static ModelParam SHOW_APPEAR_FX = create("showAppearFx", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam DELAY_INTRO = create("delayIntro", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam LEFT_NUM = create("leftNum", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam RIGHT_NUM = create("rightNum", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam BOUNCE_OFF_WALL = create("bounceOffWall", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam SPEED_DESTROY = create("speedDestroy", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam REVERSE_ANIM = create("reverseAnim", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam WIDTH_RANDOM_DELAY = create("widthRandomDelay", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam NUM_POINTS = create("numPoints", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam MOVE_SCALE = create("moveScale", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam FOLLOW_CAM = create("followCam", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam FLASH_WHITE_ON_BOOM = create("flashWhiteOnBoom", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam ROTATION_SPEED = create("rotationSpeed", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam ROTATION_SPEED_X = create("rotationSpeedX", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam ROTATION_SPEED_Y = create("rotationSpeedY", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam DELAY = create("delay", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam DIST_FROM_CENTER_X = create("distFromCenterX", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam DIST_FROM_CENTER_Y = create("distFromCenterY", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam WITH_CENTER = create("withCenter", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam WITH_LINES = create("withLines", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam STATIC = create("static", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam ROT_SPEED = create("rotSpeed", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam PICK_ONLY_ONE_RANDOM = create("pickOnlyOneRandom", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam VX = create("vx", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam VY = create("vy", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam DIST_BETWEEN = create("distBetween", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam ROT_ITSELF = create("rotItself", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam AUTO_ROTATE_EACH = create("autoRotateEach", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam REDUCE_SIZE = create("reduceSize", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam REDUCE_SPEED_EASE = create("reduceSpeedEase", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam REVERSE_SPEED = create("reverseSpeed", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam DIRECTION_MOVE = create("directionMove", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam START_MOVING_AFTER_WARNING = create("startMovingAfterWarning", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam REVERSED = create("reversed", ModelParamTypeEnum.BOOL_VALUE);
	/// <summary>
	/// Lookups and saved data go by the id string, here splash, not by the field name.
	/// </summary>
	public static ModelParam BOSS_VOLCAN_SPLASH = create("splash", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam SPEED_ROT_X = create("speedRotX", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam SPEED_ROT_Y = create("speedRotY", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam X_DISTANCE = create("xDistance", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam Y_DISTANCE = create("yDistance", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam AMMO_SPEED = create("ammoSpeed", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam INVERT = create("invert", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam AUTO_ROTATE = create("autoRotate", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam JUMP_DISTANCE = create("jumpDistance", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam SIZE_MAX = create("sizeMax", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam FADE_IN_ALPHA = create("fadeInAlpha", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam IS_HALF = create("isHalf", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam ROTRATE_ITSELF_SPEED = create("rotateItselfSpeed", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam SHOW_WARNING = create("showWarning", ModelParamTypeEnum.BOOL_VALUE);
	public static ModelParam SPEED_ROTATE = create("speedRotate", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam WIDTH_ROTATE = create("widthRotate", ModelParamTypeEnum.NUMBER_VALUE);
	public static ModelParam WARNING_DO_DMG = create("warningDoDmg", ModelParamTypeEnum.BOOL_VALUE);
	/// <summary>
	/// Last entry, index 88, so getNum returns 89.
	/// </summary>
	public static ModelParam DIRECTION_SELECT = create("directionSelect", ModelParamTypeEnum.DIRECTION_SELECT);

	public static ModelParam create(string id, ModelParamType paramType)
	{
		// Reads the length before the push, so with n entries already registered the new one gets
		// index n and lands in slot n.
		ModelParam p = new ModelParam(id, ALL.Length, paramType);
		ALL.push(p);
		return p;
	}


	/// <summary>
	/// Same numbering as create but builds the subclass, keeping its createMeta override.
	/// </summary>
	public static ModelParamTimeline createTimeline(string id)
	{
		ModelParamTimeline p = new ModelParamTimeline(id, ALL.length);
		ALL.push(p);
		return p;
	}

	/// <summary>
	/// Used here only for POSITION; like createTimeline it registers the subclass under the next
	/// index.
	/// </summary>
	public static ModelParamPosition createPosition(string id)
	{
		ModelParamPosition p = new ModelParamPosition(id, ALL.length);
		ALL.push(p);
		return p;
	}

	public static ModelParam createCustomChoices(VectorFlash<ModelBase> choices)
	{
		// The result shares CUSTOM_CHOICE's id and index but is not pushed into ALL, so getFromId
		// and getFromIndex still return CUSTOM_CHOICE itself.
		var type = ModelParamTypeEnum.createCustomChoice(choices);
		ModelParam r = new ModelParam(CUSTOM_CHOICE.id, CUSTOM_CHOICE.indexInEnum, type);
		return r;
	}

	/// <summary>
	/// Linear search by id; the first match wins, and an unknown or empty id returns NULL.
	/// </summary>
	public static ModelParam getFromId(string id)
	{
		for(int i = 0; i < ALL.length; i++)
		{
			ModelParam t = ALL[i];
			if(id == t.id)
			{
				return t;
			}
		}
		return NULL;
	}

	public static ModelParam getFromIndex(int index)
	{
		// Example: 0 returns POSITION, 5 returns SIZE, and -1 or any value at or above the count
		// returns NULL.
		if(index < 0) {return NULL;}
		if(index >= ALL.length) {return NULL;}
		return ALL[index];
	}

	/// <summary>
	/// Counts only registered entries, excluding NULL and the unregistered variants.
	/// </summary>
	public static int getNum()
	{
		return ALL.length;
	}
}
