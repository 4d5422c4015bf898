
/// <summary>
/// Registry of sides: create gives each side its position in ALL as its index, so any is 0, left 1,
/// right 2, up 3 and down 4, while NULL stays outside ALL with index -1. Lookups scan ALL by id, by
/// index text or by angle.
/// </summary>
public class ModelSideEnum{
	
	public static VectorFlash<ModelBase> ALL = new VectorFlash<ModelBase>();
	
	public static ModelSide NULL = new ModelSide(StringUtils.EMPTY, -1);
	
	public static ModelSide ANY = create("any");
	
	public static ModelSide LEFT = create("left");
	public static ModelSide RIGHT = create("right");
	public static ModelSide UP = create("up");
	public static ModelSide DOWN = create("down");
	
	static int _id = 0;
	
	public ModelSideEnum()
	{
	}
	public static ModelSide create(string id )
	{
		ModelSide model = new ModelSide(id, ALL.length);
		ALL.push(model);
		return model;
	}
	public static ModelSide getFromId(string id)
	{
    	if(id == StringUtils.EMPTY)
    	{
    		return NULL;
    	}
		for (int i = 0; i < ALL.length; i++) {
			ModelSide modelSpawn = ALL[i] as ModelSide;
			if(id == modelSpawn.id)
			{				
				return modelSpawn;
			}
			if(id == modelSpawn.indexAsStr)
			{				
				return modelSpawn;
			}		
		}
		// Reached when neither an id nor an index text matched; any value that parses as a number
		// is then used as an index.
		UnityEngine.Debug.Log("WARNING ModelSideEnum.getFromId not found, going in weird int convertion : (" + id + ")" );
		int val = FlashUtils.myParseInt(id);
		float valF = FlashUtils.myParseFloat(id);
		if (! float.IsNaN(valF))
		{
			return getFromIndex(val);
		}			
    	return NULL;
	}
	public static ModelSide getFromIndex(int i){
		return ALL[i] as ModelSide;	
	}	
	/// <summary>
	/// Splits 0 to 1 into quarters: below 0.25 left, below 0.5 right, below 0.75 up, otherwise
	/// down; any is never picked.
	/// </summary>
	public static ModelSide pickRandomSide(float r)
	{
		if (r < 0.25f)
		{
			return ModelSideEnum.LEFT;
		}
		if (r < 0.5f)
		{
			return ModelSideEnum.RIGHT;
		}
		if (r < 0.75f)
		{
			return ModelSideEnum.UP;
		}
		return ModelSideEnum.DOWN;
	}
	/// <summary>
	/// Wraps the angle into 0 to 359 first, so 450 becomes 90 and returns down.
	/// </summary>
	public static ModelSide getFromAngle(int angle)
	{
		while (angle < 0)
		{
			angle += 360;
		}
		while (angle >= 360)
		{
			angle -= 360;
		}		
		for (int i = 0; i < ALL.length; i++) {
			ModelSide modelSpawn = ALL[i] as ModelSide;
			if(angle == modelSpawn.getAngle())
			{
				return modelSpawn;
			}
		}		
		return NULL;
	}
	public static int getNum()
	{
		return ALL.length;
	}
}
