/*
 * Shows the opening or closing animation of a map node. A LogicGotoFrame component drives the
 * clip's frame: frame 1 with invisibleOnFirstFrame means closed and hidden, and the last frame
 * means open. show(true) picks the boss or map-specific opening clip for the song, snaps to frame
 * 1, then sets the target to the last frame. show(false) may spawn a one-shot closing effect, then
 * snaps back to frame 1. metaLevelProgress must be assigned before show(true) is called, because
 * both clip choices read its song.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class FxNodeOpening : Actor {
    private LogicGotoFrame logicFrame;
    public MetaSongProgress metaLevelProgress;
    public LogicMap logicMap;
    public LogicBeatEffectOnNode logicBeatEffect;

    public FxNodeOpening(LogicMap pLogicMap) {
        logicMap = pLogicMap;
        MainGame.instance.gameSceneManager.gameScene.fxManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlash.mainCamera.gameVisualContainer.backFxVisual, ModelFlashAnimationEnum.FX_OPEN_NODE_BOSS);
        renderComponent.animView.stop();
        // The frame target starts at frame 1 with invisibility on, so the node stays hidden until
        // show(true) is called.
        logicFrame = new LogicGotoFrame(1, renderComponent.animView.anim);
        logicFrame.invisibleOnFirstFrame = true;
        logicBeatEffect = new LogicBeatEffectOnNode(this);

        addComponent(logicFrame);
    }


    public void show(bool b, bool i_Instant = false) {
        if (destroyed) {
            return;
        }

        // A disabled actor can never open, so a request to show it is treated as a request to
        // close it.
        b = b && enabled;
        if (b) {
            renderComponent.setAnim(metaLevelProgress.modelSong.isBossBattle() ? ModelFlashAnimationEnum.FX_OPEN_NODE_BOSS : logicMap.GetOpenNodeAnim(metaLevelProgress.modelSong));
            renderComponent.animView.stop();
            logicFrame.frame = 1;
            logicFrame.visualMc = renderComponent.animView.anim;
            // Jump to frame 1 first, so the clip starts from the closed pose. The target then
            // moves to the last frame, so isOpen reports true as soon as this call returns.
            logicFrame.quickGoto();
            logicFrame.invisibleOnFirstFrame = false;
            logicFrame.frame = renderComponent.animView.anim.totalFrames;
        }else {
            // The closing effect plays only when the node was open and the caller did not ask for
            // an instant close.
            if (isOpen() && !i_Instant) {
                GameEffectPlayOnce.createStaticFx(renderComponent.animView.visual, metaLevelProgress.modelSong.isBossBattle() ? ModelFlashAnimationEnum.FX_CLOSE_NODE_BOSS : logicMap.GetCloseNodeAnim(metaLevelProgress.modelSong), px, py);
            }
            logicFrame.frame = 1;
            logicFrame.quickGoto();
            logicFrame.invisibleOnFirstFrame = true;
        }
    }

    /// <summary>
    /// Compares the target frame, not the frame currently displayed, against the clip's frame
    /// count.
    /// </summary>
    public bool isOpen() {
        return logicFrame.frame == renderComponent.animView.anim.totalFrames;
    }
}
