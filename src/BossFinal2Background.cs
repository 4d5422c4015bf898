/*
 * Builds a two-layer background for the final boss. A separate pink layer is parented to
 * MainGame.instance, sent to the back and centred on the game resolution, and LogicGotoFrame moves
 * it between its first and last frames. This actor draws the line animation at the camera's
 * starting position. pulse scales the lines up briefly, and destroy removes both layers.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class BossFinal2Background : GameEffect {

    private GameEffect fxPinkBack;
    private LogicGotoFrame logicGoto;

    public BossFinal2Background() {
        fxPinkBack = new GameEffect();
        fxPinkBack.renderComponent = RenderComponent.addToActor(fxPinkBack, MainGame.instance, ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_BACKGROUND_ANIM);
        fxPinkBack.renderComponent.animView.sendToBack();
        // Playback is stopped so the frame moves only as logicGoto targets it.
        fxPinkBack.renderComponent.animView.stop();
        fxPinkBack.px = ResolutionManager.getGameWidth() * 0.5f;
        fxPinkBack.py = ResolutionManager.getGameHeight() * 0.5f;
        fxPinkBack.refresh();
        logicGoto = fxPinkBack.addComponent(new LogicGotoFrame(1, fxPinkBack.renderComponent.animView.anim) ) as LogicGotoFrame;

        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_BACKGROUND_LINES_ANIM);
        px = CameraFlash.mainCamera.startingPos.x;
        py = CameraFlash.mainCamera.startingPos.y;
        showIntro();
        refresh();
    }

    //============

    public override void destroy() {
        base.destroy();
        // The pink layer is a separate actor, so it has to be destroyed on its own.
        fxPinkBack.destroy();
    }

    //========

    public void pulse() {
        EffectScaleBackTo1.addToActor(this, 1.25f, 1.25f);
    }

    //========

    public void fadeToBlack() {
        logicGoto.frame = 1;
    }

    //=================

    public void showIntro() {
        // The target is the last frame: with 40 frames, the target is 40, and fadeToBlack returns
        // it to frame 1.
        logicGoto.frame = fxPinkBack.renderComponent.animView.getNbFrames();
    }
}
