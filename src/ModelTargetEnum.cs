/// <summary>
/// Registry of the three ModelTarget values. create builds each entry, logs an error on a repeated
/// id and appends the entry to ALL. The lookups scan ALL by id or check an index against its
/// bounds, and return NULL when nothing matches.
/// </summary>
public class ModelTargetEnum
{

	public static ModelTarget create(string id)
	{
		ModelTarget modelTarget = new ModelTarget(id);
		if (!getFromId(id).isNull)
		{
			UnityEngine.Debug.LogError("Duplicate ID!");
		}
		ALL.push(modelTarget);
		return modelTarget;
	}

	public static ModelTarget getFromId(string id)
	{
		for (int i = 0; i < ALL.length; i++)
		{
			ModelTarget modelTarget = ALL[i];
			if (id == modelTarget.id)
			{
				return modelTarget;
			}
		}
		return NULL;
	}

	public static ModelTarget getFromIndex(int index)
	{
		if (index >= ALL.Length)
		{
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

	/// <summary>
	/// Static fields initialise in textual order, so ALL and NULL must stay above the create calls
	/// that use them.
	/// </summary>
	public static VectorFlash<ModelTarget> ALL = new VectorFlash<ModelTarget>();

	public static ModelTarget NULL = new ModelTarget(string.Empty);

	public static ModelTarget TARGET_ALL = create("all");

	public static ModelTarget TARGET_NAME = create("by name");

	public static ModelTarget TARGET_CLASS = create("by type");
}
