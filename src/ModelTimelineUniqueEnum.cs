/*
 * Registry of the timeline uniqueness modes, built like ModelTargetEnum except that create passes
 * the current ALL length as each entry's index, so NOT_UNIQUE gets 0, DESTROY_NAME 1 and
 * DESTROY_CLASS 2.
 */
using UnityEngine;


public class ModelTimelineUniqueEnum
{

	public static ModelTimelineUnique create(string id)
	{
		ModelTimelineUnique modelTimelineUnique = new ModelTimelineUnique(id, ALL.Length);
		// A repeated id is only logged; the entry is still appended, but getFromId keeps returning
		// the first match.
		if (!getFromId(id).isNull)
		{
			Debug.LogError("Duplicate ID!");
		}
		ALL.push(modelTimelineUnique);
		return modelTimelineUnique;
	}

	public static ModelTimelineUnique getFromId(string id)
	{
		for (int i = 0; i < ALL.length; i++)
		{
			ModelTimelineUnique modelTimelineUnique = ALL[i];
			if (id == modelTimelineUnique.id)
			{
				return modelTimelineUnique;
			}
		}
		return NULL;
	}

	public static ModelTimelineUnique getFromIndex(int index)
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

	public static VectorFlash<ModelTimelineUnique> ALL = new VectorFlash<ModelTimelineUnique>();

	/// <summary>
	/// NULL carries index -1, which no entry made by create can have.
	/// </summary>
	public static ModelTimelineUnique NULL = new ModelTimelineUnique(string.Empty, -1);

	public static ModelTimelineUnique NOT_UNIQUE = create("unique1");

	public static ModelTimelineUnique DESTROY_NAME = create("unique2");

	public static ModelTimelineUnique DESTROY_CLASS = create("unique3");
}
