/*
 * Holds a spawn position as x and y values given relative to the screen, each optionally widened
 * by a random margin and each switchable on or off, and writes it into spawns, actors or points.
 * encode and decode turn the settings into a Hashtable and back, with decode filling missing
 * margin and flag keys with defaults. The set methods compute a screen value per axis through
 * getRandomX or getRandomY, convert it to world coordinates with the main camera, and copy only
 * the axes whose used flag is set. The label and query methods report those flags for display.
 */
using System.Collections;

[System.Serializable]
public class MetaSpawnParamPosition : MetaParam
{
	public MetaValue xRelativeToScreen;
	public MetaValue yRelativeToScreen;
	public float xRandomMargin;
	public float yRandomMargin;
	public bool xUsed;
	public bool yUsed;
	/// <summary>
	/// Replaced with a new table on every encode, so a table returned by an earlier call is not
	/// changed by a later one.
	/// </summary>
	Hashtable saveData = new Hashtable();

	public MetaSpawnParamPosition(ModelParam pModelParam) : base(pModelParam)
	{
		xRelativeToScreen = new MetaValue();
		yRelativeToScreen = new MetaValue();
	}


	public override Hashtable encode()
	{
		saveData = new Hashtable();
		saveData["x"] = xRelativeToScreen.getSimpleValue();
		saveData["y"] = yRelativeToScreen.getSimpleValue();
		saveData["xRandomMargin"] = xRandomMargin;
		saveData["yRandomMargin"] = yRandomMargin;
		saveData["xUsed"] = xUsed;
		saveData["yUsed"] = yUsed;
		return saveData;
	}

	public override void decode(Hashtable loadData)
	{
		if(loadData == null) {return;}
		// The x and y keys must be present: a missing key yields null and ToString then throws,
		// unlike the optional keys below.
		xRelativeToScreen.setValueAndBakeIfNeeded( loadData["x"].ToString());
		yRelativeToScreen.setValueAndBakeIfNeeded( loadData["y"].ToString() );
		// Missing margins default to 0 and missing flags to true, so data without these keys
		// decodes as both axes used with no random spread.
		xRandomMargin = loadData["xRandomMargin"] == null ? 0 : FlashUtils.myParseFloat(loadData["xRandomMargin"]);
		yRandomMargin = loadData["yRandomMargin"] == null ? 0 : FlashUtils.myParseFloat(loadData["yRandomMargin"]);
		xUsed = loadData["xUsed"] == null ? true : FlashUtils.myParseBool(loadData["xUsed"]);
		yUsed = loadData["yUsed"] == null ? true : FlashUtils.myParseBool(loadData["yUsed"]);
	}

	public void setPosToSpawn(Spawn spawn)
	{
		// x and y each get their own draw from the spawn's settings, while setPosToActor and
		// setPosToPoint feed one value to both axes.
		float randomX = MyMath.randomFromMetaSpawn(spawn.metaSpawn, -1); 
		float randomY = MyMath.randomFromMetaSpawn(spawn.metaSpawn, -2); 
		Point pos = CameraFlash.mainCamera.getCoordInWorldWithoutFX(getRandomX(randomX), getRandomY(randomY));
		// Axes whose flag is off keep whatever coordinate the spawn already had.
		if(xUsed) {spawn.px = pos.x;}
		if(yUsed) {spawn.py = pos.y;}
	}

	public void setPosToActor(Actor actor, float random)
	{
		Point pos = CameraFlash.mainCamera.getCoordInWorldWithoutFX(getRandomX(random), getRandomY(random));
		if(xUsed) {actor.px = pos.x;}
		if(yUsed) {actor.py = pos.y;}
	}
	public Point setPosToPoint(Point output, float random)
	{
		Point pos = CameraFlash.mainCamera.getCoordInWorldWithoutFX(getRandomX(random), getRandomY(random));
		if(xUsed) {output.x = pos.x;}
		if(yUsed) {output.y = pos.y;}
		return output;
	}

	public Point setPosToPoint2(Point output, float r1, float r2)
	{
		Point pos = CameraFlash.mainCamera.getCoordInWorldWithoutFX(getRandomX(r1), getRandomY(r2));
		if(xUsed) {output.x = pos.x;}
		if(yUsed) {output.y = pos.y;}
		return output;
	}
	float getRandomX(float r)
	{
		float xWithoutMargin = xRelativeToScreen.getSimpleValueAsNumber();
		if(!hasRandomX()) {return xWithoutMargin;}
		// The spread is one-sided: with x 100 and margin 20 the result lies between 100 and 120,
		// chosen by r.
		float randomX = Utils.pickNumberBetween(r, xWithoutMargin, xWithoutMargin + xRandomMargin);
		return randomX;
	}
	float getRandomY(float r)
	{
		float yWithoutMargin = yRelativeToScreen.getSimpleValueAsNumber();
		if(!hasRandomY()) {return yWithoutMargin;}
		return Utils.pickNumberBetween(r, yWithoutMargin, yWithoutMargin+yRandomMargin);
	}

	public bool isBothUsed()
	{
		if(!xUsed) {return false;}
		if(!yUsed) {return false;}
		return true;
	}

	public bool isAtLeastOneUsed()
	{
		if(xUsed) {return true;}
		if(yUsed) {return true;}
		return false;
	}
	public bool isAtLeastOneRandom()
	{
		if(hasRandomX()) {return true;}
		if(hasRandomY()) {return true;}
		return false;
	}

	public string getTextLbl()
	{
		if(isBothUsed()) {return "x and y";}
		if(xUsed) {return "x only";}
		if(yUsed) {return "y only";}
		return "Unused";
	}

	public string getRandomTextLbl()
	{
		if(hasRandomX() && hasRandomY()) {return "x and y";}
		if(hasRandomX()) {return "x only";}
		if(hasRandomY()) {return "y only";}
		return "Unused";
	}

	public bool hasRandomX()
	{
		// A zero or negative margin counts as no randomness, and getRandomX then ignores r.
		return xRandomMargin > 0;
	}
	public bool hasRandomY()
	{
		return yRandomMargin > 0;
	}

	public float xInWorldWithoutRandom()
	{
		float v = xRelativeToScreen.getSimpleValueAsNumber();
		// Without a main camera the screen value is returned unconverted; the 0 passed for the
		// other axis only fills the call and is not read back.
		if(CameraFlash.mainCamera == null) {return v;}
		return CameraFlash.mainCamera.getCoordInWorldWithoutFX(v, 0).x;
	}
	public float yInWorldWithoutRandom()
	{
		float v = yRelativeToScreen.getSimpleValueAsNumber();
		if(CameraFlash.mainCamera == null) {return v;}
		return CameraFlash.mainCamera.getCoordInWorldWithoutFX(0, v).y;
	}

	public float xAsNumber()
	{
		return xRelativeToScreen.getSimpleValueAsNumber();
	}
	public float yAsNumber()
	{
		return yRelativeToScreen.getSimpleValueAsNumber();
	}
}
