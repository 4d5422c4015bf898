/*
 * A completion rank with a byte id, an ordering value, a frame and its linked ribbon; rank
 * comparisons use only completionValue.
 */
using UnityEngine;

public class ModelRank : ModelBase {
    public byte nId;
    public int completionValue;
    public int frame;
    public ModelRibbon modelRibbon;

	public ModelRank(string id, byte pNId, int pValue, int pFrame, ModelRibbon pModelRibbon) : base(id) {
        this.nId = pNId;
		this.completionValue = pValue;
		this.frame= pFrame;
		this.modelRibbon= pModelRibbon;
	}

   /// <summary>
   /// Each player gets a block of four frames. For player 2 with frame 3: 1+(2-1)*4 = 5, plus 3
   /// gives 8. A null rank or null player gives 1.
   /// </summary>
   internal int getRankFrameForPlayer(ModelPlayer modelPlayer) {
      if(this.isNull){ return 1; }

      if(modelPlayer.isNull){ return 1; }

      int result= 1+ (modelPlayer.playerId-1)*4;
      return result+this.frame;
   }

   /// <summary>
   /// NULL's value of -1 sits below every listed rank.
   /// </summary>
   internal bool isHigher(ModelRank modelRank){
      return this.completionValue> modelRank.completionValue;
   }
    internal bool isHigherOrEqual(ModelRank modelRank){
      return this.completionValue>= modelRank.completionValue;
   }

    internal bool isRankS(){
      if(isEquals(ModelRankEnum.RANK_S)) return true;
      return false;
   }
}
