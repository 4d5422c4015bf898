/*
 * Drives an enemy-registered actor that plays a climb animation on the enemy layer, shaking itself
 * at frame 117 and the main camera at frame 335 of each run. At the end of each run it replays
 * from frame 1 and shifts py by 520, so successive loops step the boss along the vertical axis.
 */
using UnityEngine;

public class FxMapCavernBoss : Actor
{

    #region INIT
    public FxMapCavernBoss():base()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual,  Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_CAVERNBOSS_CLIMBUP_ANIM);
        renderComponent.animView.addEndCallback(new Callback(onFinishAnim));
        renderComponent.animView.addCallbackOnFrameRepeat(new Callback(pushCamLeft), 117, true);
        renderComponent.animView.addCallbackOnFrameRepeat(new Callback(pushCamRight), 335, true);
    }
    #endregion

    #region METHODS
    void pushCamLeft()
    {
        EffectShake.addToActor(this, 60, 0);
    }
    void pushCamRight()
    {
        EffectShake.addToActor(CameraFlash.mainCamera, 60, 0);
    }
    void onFinishAnim()
    {
        renderComponent.animView.gotoAndPlay(1);
        // The end callback is added again on each loop so the next run also reaches onFinishAnim.
        renderComponent.animView.addEndCallback(new Callback(onFinishAnim));
        // The 520 offset builds up over loops: after three runs py has dropped by 1560.
        py -= 520;
        refresh();
    }
    #endregion
}
