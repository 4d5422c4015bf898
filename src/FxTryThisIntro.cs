/// <summary>
/// Plays an intro animation once on the background layer, resets the camera to its starting
/// position, and destroys itself when the animation ends. Creating it removes the first listed
/// previous intro whenever more than one is registered.
/// </summary>
public class FxTryThisIntro : Spawn {
    public FxTryThisIntro() : base() {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backgroundVisual, ModelFlashAnimationEnum.FX_TRY_THIS_INTRO_ANIM);
        renderComponent.animView.isLooping = false;
        // The end callback points at destroy, so the actor's lifetime matches a single playthrough
        // of the animation.
        renderComponent.animView.addEndCallback(new Callback(destroy));
        CameraFlash.mainCamera.px = CameraFlash.mainCamera.startingPos.x;
        CameraFlash.mainCamera.py = CameraFlash.mainCamera.startingPos.y;

        destroyOtherStage();
    }

    /// <summary>
    /// It is called after this instance is registered. With two intros in the list, the first
    /// listed one is destroyed, leaving at most one from this pair.
    /// </summary>
    public static void destroyOtherStage() {
        VectorFlash<Actor> otherEndList = GameScene.instance.enemyManager.appendAllInstanceOf(typeof(FxTryThisIntro), new VectorFlash<Actor>());
        if (otherEndList.Length > 1) {
            FxTryThisIntro firstOtherEnd = otherEndList[0] as FxTryThisIntro;
            firstOtherEnd.destroy();
        }
    }

    public override void setRandomPos() {

    }

  
    public new static FxTryThisIntro create() {
        FxTryThisIntro spawn = new FxTryThisIntro();
        return spawn;
    }

}
