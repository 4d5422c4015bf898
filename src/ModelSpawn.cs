/*
 * A spawn definition holding an id, a frame, a creation callback and a parameter list, and always
 * carrying a timeline parameter: the constructor reuses one found by key or builds a default from
 * the warning and outro values. getWarningDefault reads from that timeline.
 */
using UnityEngine;

public class ModelSpawn : ModelBase{
	
	public bool canBeSkipped = true;
	public CallbackWithReturn<Spawn> callback;
	public int frame = 0;
	
	public int indexInEnum;
	public VectorFlash<ModelParam> modelParams;
	public ModelParamTimeline modelParamTimeline;
	
	public ModelSpawn(string pId, int pIndexInEnum, int pFrame, CallbackWithReturn<Spawn> pCallback, VectorFlash<ModelParam> pModelParams, float pWarning, float pOutro, bool pCanBeSkipped) : base(pId){
		frame = pFrame;
		indexInEnum = pIndexInEnum;
		callback = pCallback;
		modelParams = pModelParams;
		canBeSkipped = pCanBeSkipped;
		
		// If the key lookup's result is not a ModelParamTimeline, the cast yields null and a
		// default is built.
		modelParamTimeline = getModelParamByKey(ModelParamEnum.TIMELINE.id) as ModelParamTimeline;
		if (modelParamTimeline == null)
		{
			modelParamTimeline = ModelParamTimeline.createWithDefault(pWarning, pOutro);
			if (modelParams != null)
			{
				// Goes to the front so later key lookups find it; without a list it lives only in
				// this field.
				modelParams.unshift(modelParamTimeline);
			}
		}
	}
	
	public bool canRecordOnHoldInput(){
		return id == ModelSpawnEnum.SQUARE.id; 
		
	}
	public bool isCheckPoint
	{
		get{
			return id == ModelSpawnEnum.CHECKPOINT.id;
		}
	}
	public ModelParam getModelParamByKey(string key){
		if(modelParams == null)
		{
			return ModelParamEnum.NULL;
		}
		for (int i = 0; i < modelParams.length; i++) {
			ModelParam modelParam = modelParams[i];
			if(modelParam.key == key)
			{
				return modelParam;
			}
		}			
		return ModelParamEnum.NULL; 	
	}

	internal bool isForPreview()
	{
		if (isEquals(ModelSpawnEnum.PREVIEW_BEAT_BIG))
		{
			return true;
		}
		if (isEquals(ModelSpawnEnum.PREVIEW_BEAT_MEDIUM))
		{
			return true;
		}
		if (isEquals(ModelSpawnEnum.PREVIEW_BEAT_SMALL))
		{
			return true;
		}
		return false;
	}

	public MetaSpawn createMetaSpawnOnTime(float time){			
		MetaSpawn metaSpawn = MetaSpawn.createInTime(this, time );		
		return metaSpawn;
	}

	internal float getWarningDefault()
	{
		return modelParamTimeline.warningDefault;
	}
}
