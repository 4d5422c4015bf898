/*
 * A difficulty level with a numeric rank, a display name and a multiplier; the is helpers compare
 * this instance with the ModelGameDifficultyEnum singletons.
 */
using UnityEngine;

public class ModelGameDifficulty : ModelBase {
    public int difficultyValue;
    public float bpMultiplier;
    public string difficultyName;

	public ModelGameDifficulty(string pId, int i_DifficultyValue, string i_DifficultyName, float pBpMultiplier) : base(pId) {
        this.bpMultiplier= pBpMultiplier;
        this.difficultyValue = i_DifficultyValue;
        this.difficultyName = i_DifficultyName;
    }

    public bool isNormal(){
        return isEquals(ModelGameDifficultyEnum.NORMAL);
    }
    public bool isHard(){
        return isEquals(ModelGameDifficultyEnum.HARD);
    }
    public bool isExpert(){
        return isEquals(ModelGameDifficultyEnum.EXPERT);
    }
}
