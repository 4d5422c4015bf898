/// <summary>
/// Chapter groups in a fixed order: ModelChapterGroupEnum creates each group once in static field
/// order, giving it its position in ALL as index; ModelChapterGroup steps to neighbours by that
/// index and asks ModelChapterEnum for its first and last chapters.
/// </summary>
public class ModelChapterGroup : ModelBase
{
	private int frame;

	private int index;

	public ModelChapterGroup(string id, int pFrame, int pIndex)
		: base(id)
	{
		frame = pFrame;
		index = pIndex;
	}

	public int getFrame()
	{
		// Frame 3 gives 61, so groups are 20 frames apart starting at 1.
		return frame * 20 + 1;
	}

	public string getPreviewStr()
	{
		return id + "_preview";
	}

	public ModelChapterGroup getPrev()
	{
		// Clamped at both ends: TUTO's previous and ENDING's next are the group itself, not NULL.
		if (isFirst())
		{
			return this;
		}
		return ModelChapterGroupEnum.getFromIndex(index - 1);
	}

	public ModelChapterGroup getNext()
	{
		if (isLast())
		{
			return this;
		}
		return ModelChapterGroupEnum.getFromIndex(index + 1);
	}

	public bool isLast()
	{
		if (isEquals(ModelChapterGroupEnum.ENDING))
		{
			return true;
		}
		return false;
	}

	public bool isFirst()
	{
		if (isEquals(ModelChapterGroupEnum.TUTO))
		{
			return true;
		}
		return false;
	}

	public ModelChapter getFirstChapterOfGroup()
	{
		return ModelChapterEnum.getFirstOfGroup(this);
	}

	public ModelChapter getLastChapterOfGroup()
	{
		return ModelChapterEnum.getLastOfGroup(this);
	}
}
internal class ModelChapterGroupEnum
{
	/// <summary>
	/// Declared before NULL and the groups because static initializers run in textual order and
	/// create pushes into ALL.
	/// </summary>
	public static VectorFlash<ModelChapterGroup> ALL = new VectorFlash<ModelChapterGroup>();

	/// <summary>
	/// Not in ALL; getFromId and getFromIndex return it when nothing matches.
	/// </summary>
	public static ModelChapterGroup NULL = new ModelChapterGroup(string.Empty, -1, -1);

	public static ModelChapterGroup TUTO = create("mapTuto", 0);

	public static ModelChapterGroup PARADISE = create("mapParadise", 1);

	public static ModelChapterGroup ISLAND = create("mapIsland", 2);

	public static ModelChapterGroup VOLCANO = create("mapVolcano", 3);

	public static ModelChapterGroup INDUSTRY = create("mapIndustry", 4);

	public static ModelChapterGroup TOWER = create("mapTower", 5);

	public static ModelChapterGroup ENDING = create("mapEnding", 6);

	public static ModelChapterGroup create(string id, int i_DifficultyValue)
	{
		ModelChapterGroup modelChapterGroup = new ModelChapterGroup(id, i_DifficultyValue, ALL.length);
		// A duplicate id is only logged: the group is still added, and getFromId keeps returning
		// the earlier one.
		if (!getFromId(id).isNull)
		{
			UnityEngine.Debug.LogError("Duplicate ID!");
		}
		ALL.push(modelChapterGroup);
		return modelChapterGroup;
	}

	public static ModelChapterGroup getFromId(string id)
	{
		for (int i = 0; i < ALL.length; i++)
		{
			ModelChapterGroup modelChapterGroup = ALL[i];
			if (id == modelChapterGroup.id)
			{
				return modelChapterGroup;
			}
		}
		return NULL;
	}

	public static ModelChapterGroup getFromIndex(int index)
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
}
