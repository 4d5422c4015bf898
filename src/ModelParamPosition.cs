/// <summary>
/// Position parameter kind whose metas are MetaSpawnParamPosition objects and whose defaults set
/// both screen values and turn both axes on.
/// </summary>
public class ModelParamPosition : ModelParam
{
	public float xDefault = 0;
	public float yDefault = 0;

	public ModelParamPosition(string pId, int pIndex) : base(pId, pIndex, ModelParamTypeEnum.POSITION)
	{
	}

	public override MetaParam createMeta()
	{
		return new MetaSpawnParamPosition(this);
	}

	public override void setValueToDefault(MetaParam metaParam)
	{
		// The meta must be a MetaSpawnParamPosition; otherwise the cast gives null and the next
		// line throws. Margins are left as they were.
		MetaSpawnParamPosition p = metaParam as MetaSpawnParamPosition;
		p.xRelativeToScreen.setValueAsNumber(xDefault);
		p.yRelativeToScreen.setValueAsNumber(yDefault);
		p.xUsed = true;
		p.yUsed = true;
	}

	public ModelParamPosition cloneWithDefaultPosValue(int x, int y)
	{
		ModelParamPosition p = new ModelParamPosition(id, indexInEnum);
		p.xDefault = x;
		p.yDefault = y;
		return p;
	}
}
