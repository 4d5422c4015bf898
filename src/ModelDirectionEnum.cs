/// <summary>
/// Registry of direction choices: create adds each to ALL, getFromId searches it, and NULL stays
/// outside ALL and is returned for unknown ids.
/// </summary>
public class ModelDirectionEnum
{
	public static VectorFlash<ModelBase> ALL = new VectorFlash<ModelBase>();
	public static ModelDirection NULL = new ModelDirection(string.Empty);
	public static ModelDirection LEFT = create("left");
	public static ModelDirection RIGHT = create("right");
	public static ModelDirection ANY = create("any");

	public static ModelDirection getFromId(string id)
	{
		for(int i = 0; i < ALL.length; i++)
		{
			var t = ALL[i] as ModelDirection;
			if(id == t.id)
			{
				return t;
			}
		}
		return NULL;
	}

	public static ModelDirection create(string id)
	{
		ModelDirection res = new ModelDirection(id);
		ALL.push(res);
		return res;
	}

	public static ModelDirection pickRandom(float r)
	{
		// r below 0.5 picks RIGHT, so 0.3 gives RIGHT and 0.5 gives LEFT.
		if(r < 0.5)
		{
			return RIGHT;
		}
		return LEFT;
	}
}
