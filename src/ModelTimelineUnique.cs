/*
 * Names one timeline uniqueness mode; each check compares indexInEnum, its position in
 * ModelTimelineUniqueEnum.ALL, with the position of a known entry.
 */
using UnityEngine;



public class ModelTimelineUnique : ModelBase
{
	public int indexInEnum = -1;

	public ModelTimelineUnique(string pId, int pIndexInEnum)
		: base(pId)
	{
		indexInEnum = pIndexInEnum;
	}

	public bool isDestroyByName()
	{
		return ModelTimelineUniqueEnum.DESTROY_NAME.indexInEnum == indexInEnum;
	}

	public bool isDestroyByClass()
	{
		return ModelTimelineUniqueEnum.DESTROY_CLASS.indexInEnum == indexInEnum;
	}

	public bool isNotUnique()
	{
		return ModelTimelineUniqueEnum.NOT_UNIQUE.indexInEnum == indexInEnum;
	}
}
