using UnityEngine;

/// <summary>
/// Registry of game modes. Static initializers run in textual order, which fixes the indices: STORY
/// is 0, ARCADE 1, ONLINE 2, PROMO 3.
/// </summary>
public class ModelTypeOfGameEnum
{
	public static VectorFlash<ModelTypeOfGame> ALL = new VectorFlash<ModelTypeOfGame>();

	/// <summary>
	/// Sentinel with an empty id. It is never added to ALL, and every lookup returns it on a miss.
	/// </summary>
	public static ModelTypeOfGame NULL = new ModelTypeOfGame(string.Empty);

	public static ModelTypeOfGame STORY = ModelTypeOfGameEnum.create("storyMode");

	public static ModelTypeOfGame ARCADE = ModelTypeOfGameEnum.create("ArcadeMode");

	public static ModelTypeOfGame ONLINE = ModelTypeOfGameEnum.create("onlineMode");

	public static ModelTypeOfGame PROMO = ModelTypeOfGameEnum.create("promoEvent");

	/// <summary>
	/// Duplicate ids are only logged, and the new mode is still appended. Because getFromId returns
	/// the first match, the later duplicate would never be found by id.
	/// </summary>
	public static ModelTypeOfGame create(string id)
	{
		ModelTypeOfGame modelTypeOfGame = new ModelTypeOfGame(id);
		bool flag = !ModelTypeOfGameEnum.getFromId(id).isNull;
		if (flag)
		{
			Debug.LogError("Duplicate ID!");
		}
		ModelTypeOfGameEnum.ALL.push(modelTypeOfGame);
		return modelTypeOfGame;
	}

	public static ModelTypeOfGame getFromId(string id)
	{
		int num = 0;
		while (num < ModelTypeOfGameEnum.ALL.length)
		{
			ModelTypeOfGame modelTypeOfGame = ModelTypeOfGameEnum.ALL[num];
			bool flag = id == modelTypeOfGame.id;
			if (flag)
			{
				return modelTypeOfGame;
			}
			num++;
		}
		return ModelTypeOfGameEnum.NULL;
	}

	/// <summary>
	/// Negative or too-large indices return NULL instead of throwing.
	/// </summary>
	public static ModelTypeOfGame getFromIndex(int index)
	{
		bool flag = index >= ModelTypeOfGameEnum.ALL.Length;
		ModelTypeOfGame result;
		if (flag)
		{
			result = ModelTypeOfGameEnum.NULL;
		}
		else
		{
			bool flag2 = index < 0;
			if (flag2)
			{
				result = ModelTypeOfGameEnum.NULL;
			}
			else
			{
				result = ModelTypeOfGameEnum.ALL[index];
			}
		}
		return result;
	}

	public static int getNum()
	{
		return ModelTypeOfGameEnum.ALL.length;
	}
}
