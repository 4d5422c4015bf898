/// <summary>
/// Plays the consume step that turns a new ribbon's reward into coins. It uses the new-ribbon view
/// and the bank view owned by the given ViewBeatPointResultPlayer. playConsume launches the coins
/// from the new ribbon's viewReward into the bank. It then hides that ribbon once this clip reaches
/// frame 6.
/// </summary>
public class ViewRibbonAnimConsume : ViewBase {

    LogicGotoFrame logicGoto;

    ViewBeatPointResultPlayer viewResultPlayer;

    public ViewRibbonAnimConsume(Actor pScreen, ViewBeatPointResultPlayer pViewResultPlayer, DisplayObject pVisual) : base(pScreen, pVisual) {

        viewResultPlayer = pViewResultPlayer;
        logicGoto = new LogicGotoFrame(1, visualMc);
        screen.addComponent(logicGoto);

        logicGoto.invisibleOnFirstFrame = true;
        logicGoto.invisibleOnLastFrame = true;
    }

    public void playConsume() {
        logicGoto.setFrameToLast();
        visualMc.gotoAndStop(1);

        // gfx de consume via new ribbon
        viewResultPlayer.viewRibbonAnimNew.viewReward.createAllCoinFlyingTo(viewResultPlayer.viewBPBank);

        // The callback is registered on the screen and fires when visualMc reaches frame 6, hiding
        // the ribbon currently held by viewRibbonAnimNew.
        LogicCallbackOnFrame.addCallbackOnFrame(screen, new Callback(hideCrntRibbon), 6, visualMc);
    }

    void kickback() {
    }

    void hideCrntRibbon() {
        viewResultPlayer.viewRibbonAnimNew.hideRibbon();
    }

}
