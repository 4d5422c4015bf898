/// <summary>
/// Registry of parameter types: each typed static field is built through create or createChoice,
/// which appends it to ALL, and lookups by id or index scan that list. Static initializers run in
/// textual order, so ALL and NULL must stay declared above the entries. During creation, getFromId
/// sees only earlier entries, so a repeated id is logged as an error but still added.
/// </summary>
public class ModelParamTypeEnum{
	
	public static VectorFlash<ModelParamType> ALL = new VectorFlash<ModelParamType>();
	
	/// <summary>
	/// NULL is never pushed into ALL, so getting it back from a lookup means nothing matched; its
	/// default value is null.
	/// </summary>
	public static ModelParamType NULL = new ModelParamType(StringUtils.EMPTY, null);
	
	public static ModelParamType POSITION = create("position", "0");
	public static ModelParamType TIMELINE = create("timeline", "0");
	
	public static ModelParamType BOOL_VALUE = create("bool", "0");
	public static ModelParamType NUMBER_VALUE = create("number", "0");
	public static ModelParamType STRING_VALUE = create("string", StringUtils.EMPTY);
	
	public static ModelParamTypeChoice SIDE_CHOICES = createChoice("side", ModelSideEnum.ALL);
	public static ModelParamTypeChoice BACKGROUND_CHOICES = createChoice("background", ModelBackGroundEnum.ALL);
	public static ModelParamTypeChoice CUSTOM_CHOICES = createChoice("custom", new VectorFlash<ModelBase>());
	
	public static ModelParamType TARGET = create("target", "all");
	public static ModelParamType EXTERNAL_FILE = create("externalFile", StringUtils.EMPTY);
	public static ModelParamType ENEMY_SELECT = create("enemySelect", StringUtils.EMPTY);
	
	public static ModelParamTypeChoice DIRECTION_SELECT = createChoice("direction", ModelDirectionEnum.ALL);
	
	public ModelParamTypeEnum()
	{
	}
	
	public static ModelParamType create(string id, string defaultValue )
	{
		ModelParamType model = new ModelParamType(id, defaultValue);
		if(! getFromId(id).isNull)
		{	
			UnityEngine.Debug.LogError("Duplicate ID!");
		}
		ALL.push(model);
		return model;
	}
	public static ModelParamTypeChoice createChoice(string id, VectorFlash<ModelBase> choices )
	{
		ModelParamTypeChoice model = new ModelParamTypeChoice(id, choices);
		if(! getFromId(id).isNull)
		{	
			UnityEngine.Debug.LogError("Duplicate ID!");
		}
		ALL.push(model);
		return model;
	}
	/// <summary>
	/// Reuses the custom id but is not added to ALL, so getFromId with that id still returns
	/// CUSTOM_CHOICES and not this instance.
	/// </summary>
	public static ModelParamTypeChoice createCustomChoice(VectorFlash<ModelBase> choices )
	{
		ModelParamTypeChoice model = new ModelParamTypeChoice(CUSTOM_CHOICES.id, choices);
		return model;
	}
	public static ModelParamType getFromId(string id)
	{
		// Linear scan where the first match wins, so with a duplicate id the earlier entry is
		// returned.
		for (int i = 0; i < ALL.length; i++) {
			ModelParamType modelParamType = ALL[i];
			if(id == modelParamType.id)
			{				
				return modelParamType;
			}
		}
		return NULL;
	}
	/// <summary>
	/// Indexes past either end return NULL instead of throwing.
	/// </summary>
	public static ModelParamType getFromIndex(int index)
	{
		if (index >= ALL.Length) {
			return NULL;
		}
		if (index < 0)
		{
			return NULL;
		}
		return ALL[index];		
	}
	public static int getNum()
	{
		return ALL.length;
	}
}
