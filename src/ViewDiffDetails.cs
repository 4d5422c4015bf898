/*
 * On refresh, switches its clip to the frame for the selected difficulty: normal gives 1, hard 2
 * and expert 3, and any other difficulty falls back to 1.
 */
using UnityEngine;

class ViewDiffDetails : ViewBase {
	
	public ModelGameDifficulty modelDiff = ModelGameDifficultyEnum.NORMAL;

	public ViewDiffDetails(UIBase pScreen, MovieClip pVisual)	: base(pScreen, pVisual) { 
		visualMc.gotoAndStop(1);

	}

	override public void refresh() { 
		base.refresh();

		visualMc.gotoAndStop(getFrame());
	}

	public  int getFrame() {

		if (this.modelDiff.isEquals(ModelGameDifficultyEnum.NORMAL)) return 1;
		if (this.modelDiff.isEquals(ModelGameDifficultyEnum.HARD)) return 2;
		if (this.modelDiff.isEquals(ModelGameDifficultyEnum.EXPERT)) return 3;

        return 1;
    }

    internal void animFlash()
    {
    }
}
