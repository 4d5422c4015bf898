
/// <summary>
/// Registry of recording input modes: create appends each one to ALL in declaration order,
/// getFromId returns the first id match, and NULL, kept outside ALL, marks a failed lookup.
/// </summary>
public class ModelSongLayerInputEnum{
	
	public static VectorFlash<ModelSongLayerInput> ALL = new VectorFlash<ModelSongLayerInput>();
	
	public static ModelSongLayerInput NULL = new ModelSongLayerInput(StringUtils.EMPTY);
	
	public static ModelSongLayerInput RECORD_BY_KEY = create("byKey");
	public static ModelSongLayerInput RECORD_BY_LEFT_CLICK = create("byLeftClick");
	public static ModelSongLayerInput RECORD_BY_09_KEY = create("by09key");
	
	static int _id = 0;
	
	public ModelSongLayerInputEnum(){
	}
	
	public static ModelSongLayerInput create(string id )
	{
		ModelSongLayerInput model = new ModelSongLayerInput(id);
		ALL.push(model);
		return model;
	}

	/// <summary>
	/// An id that no entry has returns NULL.
	/// </summary>
	public static ModelSongLayerInput getFromId(string id){
		for (int i = 0; i < ALL.length; i++) {
			ModelSongLayerInput modelSongLayerInput = ALL[i];
			if(id == modelSongLayerInput.id)
			{				
				return modelSongLayerInput;
			}
		}
		return NULL;		
	}
	public static int getNum()
	{
		return ALL.length;
	}	
}
