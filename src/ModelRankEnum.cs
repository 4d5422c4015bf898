/*
 * Registry of the four ranks C to S, with completionValue 0 to 3 and frames 1 to 4, each linked to
 * its ribbon. A rank can be found by string id, byte id, ribbon or index. Lookups that miss return
 * NULL, which sits outside ALL with byte id 255 and value -1.
 */
using UnityEngine;

internal class ModelRankEnum {

    public static VectorFlash<ModelRank> ALL= new VectorFlash<ModelRank>();

    public ModelRankEnum(){}

    public static ModelRank NULL = new ModelRank(string.Empty, 255, -1, 0, ModelRibbonEnum.NULL);
    public static ModelRank RANK_C = create("completeMultipleDeaths", 0, 0, 1, ModelRibbonEnum.RIBBON_RANK_C);
    public static ModelRank RANK_B = create("completeOneDeath", 1, 1, 2, ModelRibbonEnum.RIBBON_RANK_B);
    public static ModelRank RANK_A= create("completeNoDeath", 2, 2, 3, ModelRibbonEnum.RIBBON_RANK_A);
    public static ModelRank RANK_S = create("completeNoDmg", 3, 3, 4, ModelRibbonEnum.RIBBON_RANK_S);
    /// <summary>
    /// The third argument becomes completionValue; a duplicate id is logged but still added.
    /// </summary>
    public static ModelRank create(string id, byte nId, int i_DifficultyValue, int frame, ModelRibbon modelRibbon) {
		ModelRank md= new ModelRank(id, nId, i_DifficultyValue, frame, modelRibbon);
		if(!getFromId(id).isNull){
			Debug.LogError("Duplicate ID!");
		}
		ALL.push(md);
		return md;
	}
	public static ModelRank getFromId(string id){
		for(int i= 0; i<ALL.length; ++i)
		{
			ModelRank md = ALL[i];
			if (id == md.id) {
				return md;
			}
		}
		return NULL;
	}
   public static ModelRank getFromNId(byte nId){
      for(int i= 0; i<ALL.Length; ++i)
		{
			ModelRank md = ALL[i];
			if (nId == md.nId) {
				return md;
			}
		}
		return NULL;
   }
   /// <summary>
   /// Returns the first rank whose ribbon matches; each listed rank has its own ribbon.
   /// </summary>
   public static ModelRank getRankFromRibbon(ModelRibbon modelRibbon){
      for(int i= 0; i<ALL.length; ++i)
		{
			ModelRank md = ALL[i];
			if (md.modelRibbon.isEquals(modelRibbon)) {
				return md;
			}
		}
		return NULL;
   }
   public static ModelRank getFromIndex(int index){
      if(index>=ALL.Length) return NULL;
		if(index < 0) return NULL;
      return ALL[index];
   }
   public static int getNum() {
        return ALL.length;
    }

   /// <summary>
   /// Returns RANK_C, the rank with the lowest completionValue.
   /// </summary>
   internal static ModelRank getWorst() {
      return RANK_C;
   }
}
