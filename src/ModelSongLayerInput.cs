/// <summary>
/// An input mode identified only by id; getDefaultKey returns 0 for every index.
/// </summary>
public class ModelSongLayerInput: ModelBase{
	
	public ModelSongLayerInput(string pId) : base(pId){
	}
	public static int getDefaultKey(int i){
		return 0;
	}
}
