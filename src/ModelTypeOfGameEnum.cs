/*
 * Registers the four game-mode constants in ALL when the class initializes and looks them up by
 * string id or by position. Any miss returns NULL, which is never listed in ALL.
 */
using UnityEngine;

public class ModelTypeOfGameEnum
{
	/// <summary>
	/// Must stay above the constants, since create both searches and pushes into it.
	/// </summary>
	public static VectorFlash<ModelTypeOfGame> ALL = new VectorFlash<ModelTypeOfGame>();

	public static ModelTypeOfGame NULL = new ModelTypeOfGame(string.Empty);

	public static ModelTypeOfGame STORY = ModelTypeOfGameEnum.create("storyMode");

	public static ModelTypeOfGame ARCADE = ModelTypeOfGameEnum.create("ArcadeMode");

	public static ModelTypeOfGame ONLINE = ModelTypeOfGameEnum.create("onlineMode");

	public static ModelTypeOfGame PROMO = ModelTypeOfGameEnum.create("promoEvent");

	public static ModelTypeOfGame create(string id)
	{
		ModelTypeOfGame modelTypeOfGame = new ModelTypeOfGame(id);
		// A repeated id only logs an error and is still pushed; getFromId then keeps returning the
		// earlier entry.
		if (!ModelTypeOfGameEnum.getFromId(id).isNull)
		{
			Debug.LogError("Duplicate ID!");
		}
		ModelTypeOfGameEnum.ALL.push(modelTypeOfGame);
		return modelTypeOfGame;
	}

	public static ModelTypeOfGame getFromId(string id)
	{
		int i = 0;
		while (i < ModelTypeOfGameEnum.ALL.length)
		{
			ModelTypeOfGame modelTypeOfGame = ModelTypeOfGameEnum.ALL[i];
			if (id == modelTypeOfGame.id)
			{
				return modelTypeOfGame;
			}
			i++;
		}
		return ModelTypeOfGameEnum.NULL;
	}

	public static ModelTypeOfGame getFromIndex(int index)
	{
		ModelTypeOfGame result;
		if (index >= ModelTypeOfGameEnum.ALL.Length)
		{
			result = ModelTypeOfGameEnum.NULL;
		}
		else
		{
			if (index < 0)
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
