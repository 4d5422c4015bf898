/// <summary>
/// Timeline parameter kind that creates MetaSpawnTimeline metas and resets only their warning and
/// outro lead, leaving the main time unchanged.
/// </summary>
public class ModelParamTimeline : ModelParam
{
    public float warningDefault = 0; //Time
    public float outroDefault = 0;

	public ModelParamTimeline(string pId, int pIndexInEnum) : base(pId, pIndexInEnum, ModelParamTypeEnum.TIMELINE)
	{
    }

	public override MetaParam createMeta()
	{
		return new MetaSpawnTimeline(this);
	}

	public override void setValueToDefault(MetaParam metaParam)
	{
		MetaSpawnTimeline p = metaParam as MetaSpawnTimeline;
		p.setWarning(warningDefault);
		p.setOutro(outroDefault);
	}

	public static ModelParamTimeline createWithDefault(float warning, float outro)
	{
		// Reuses the registered TIMELINE id and index, giving a variant with its own warning and
		// outro defaults.
		ModelParamTimeline p = new ModelParamTimeline(ModelParamEnum.TIMELINE.id, ModelParamEnum.TIMELINE.indexInEnum);
		p.warningDefault = warning;
		p.outroDefault = outro; 
		return p;
	}
}
