
/// <summary>
/// Shows timeInSec as a whole-second countdown: refresh rounds it up, e.g. 21.3 to 22, and rewrites
/// and kicks the text only when that number changes.
/// </summary>
class ViewFakeDelay : ViewBase {

    public float timeInSec = 22;

    /// <summary>
    /// Starts at 0, so the first refresh with timeInSec above 0 writes the text.
    /// </summary>
    int secondToShow = 0;
    public ViewFakeDelay(Actor pActor, DisplayObject pVisual)
        : base(pActor, pVisual) {
    }

    public void tick() {
    }

    public override void refresh() {
        base.refresh();
        int n = UnityEngine.Mathf.CeilToInt(timeInSec);
        if(n != secondToShow) {
            secondToShow = n;
            this.txt_NextStepDelay.text = "" + secondToShow;
            EffectKickBackUI.addToActor(this.screen, this.txt_NextStepDelay, 0, -5);
        }
    }

    public TextField txt_NextStepDelay {
        get { return (TextField)visual.getChildByName("txt_NextStepDelay"); }
    }
}
