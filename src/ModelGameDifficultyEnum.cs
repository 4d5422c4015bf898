/*
 * Registry of difficulty levels NORMAL, HARD and EXPERT, with ranks 1 to 3 and multipliers 1, 1.5
 * and 2, found by id or index; lookups that miss return NULL.
 */
using UnityEngine;

public class ModelGameDifficultyEnum {

    public static VectorFlash<ModelGameDifficulty> ALL= new VectorFlash<ModelGameDifficulty>();
    /// <summary>
    /// Has rank and multiplier 0 and is not in ALL, so getFromIndex(0) returns NORMAL.
    /// </summary>
    public static ModelGameDifficulty NULL = new ModelGameDifficulty(string.Empty, 0, string.Empty, 0);
    public static ModelGameDifficulty NORMAL = create("normalDifficulty", 1, "NORMAL", 1f);
    public static ModelGameDifficulty HARD = create("hardDifficulty", 2, "HARD", 1.5F);
    public static ModelGameDifficulty EXPERT = create("expertDifficulty", 3, "EXPERT", 2f);

    public ModelGameDifficultyEnum(){}
	
    /// <summary>
    /// A duplicate id is logged with an error but is still appended.
    /// </summary>
    public static ModelGameDifficulty create(string id, int i_DifficultyValue, string i_DifficultyName, float bpMultiplier) {
		ModelGameDifficulty md= new ModelGameDifficulty(id, i_DifficultyValue, i_DifficultyName, bpMultiplier);
		if(!getFromId(id).isNull){
			Debug.LogError("Duplicate ID!");
		}
		ALL.push(md);
		return md;
	}
	public static ModelGameDifficulty getFromId(string id){
		for(int i= 0; i<ALL.length; ++i)
		{
			ModelGameDifficulty md = ALL[i];
			if (id == md.id) {
				return md;
			}
		}
		return NULL;
	}
	public static ModelGameDifficulty getFromIndex(int index){
		if(index>=ALL.Length) return NULL;
		if(index < 0) return NULL;
		return ALL[index];
	}

   public static int getNum() {
        return ALL.length;
    }
}
