/*
 * One segment of a water surface: an actor with render and physics components, drawn in the given
 * container. It starts with an EMPTY clip and only shows its model clip once showIfInsideOfCam
 * finds it within 100 of the camera view. TransitionTo plays one clip and, when that clip ends,
 * switches to a second one; SetAnimation is ignored while that is in progress. posOnWaveMap is a
 * separate offset that update springs back to zero.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxWaterSlice : Actor {
    public EffectRotate logicRotate;
    private ModelFlashAnimation animationAfterTransition;
    private ModelFlashAnimation modelAnim;
    private bool InTransition;
    public bool transitionned;
    public bool canFollowWave;
    public float posOnWave;

    public float posOnWaveMap;
    public float posOnWaveMapVy;
    public float posOnWaveMapSpeed = 1f;

    public FxWaterSlice(ModelFlashAnimation animId, DisplayObjectContainer container, bool sendBack) {
        MainGame.instance.gameSceneManager.gameScene.fxManager.add(this);
        modelAnim = animId;
        // Starts with an empty clip; modelAnim is applied later by showIfInsideOfCam.
        renderComponent = RenderComponent.addToActor(this, container, ModelFlashAnimationEnum.EMPTY);
        physicComponent = PhysicComponent.addToActor(this);

        if (sendBack) {
            renderComponent.animView.sendToBack();
        }

        InTransition = false;
        transitionned = false;
        canFollowWave = true;
        posOnWave = 0;
        posOnWaveMap = 0;
        posOnWaveMapVy = 0;

    }
    public override void update() {
        base.update();

        // A spring toward zero. Outside ±2×speed, vy is pushed back by speed each update; inside
        // that band, a small vy is set to -pos so the next step lands on zero. With speed 1, pos
        // 1.5 and vy 0 give vy -1.5, then pos 0.
        posOnWaveMap += posOnWaveMapVy;
        posOnWaveMapVy *= 0.9f;
        
        float maxNecessaryToCorrect = posOnWaveMapSpeed * 2;
        if(posOnWaveMap > maxNecessaryToCorrect){
            posOnWaveMapVy += -posOnWaveMapSpeed;
        }
        else if(posOnWaveMap < -maxNecessaryToCorrect){
            posOnWaveMapVy +=  posOnWaveMapSpeed;
        }else if (posOnWaveMapVy > -maxNecessaryToCorrect && posOnWaveMapVy < maxNecessaryToCorrect)
        {
            posOnWaveMapVy = -posOnWaveMap;
        }

    }

    public void TransitionTo(ModelFlashAnimation transitionAnimation,ModelFlashAnimation AfterTransitionAnimation){
        // Off camera, the transition clip is skipped and the follow-up clip is applied at once.
        if( !isInsideOfCamBound()){
            animationAfterTransition = AfterTransitionAnimation;
            AfterTransition();
            return;
        }

        // A call made during a transition is ignored, including its follow-up clip.
        if ( !InTransition) {
            InTransition = true;
            transitionned = true;
            animationAfterTransition = AfterTransitionAnimation;
            switchAnim(transitionAnimation);
            // The end callback clears InTransition and switches to the stored follow-up clip.
            renderComponent.animView.addEndCallback(new Callback(AfterTransition));
        }
    }

    private void AfterTransition()
    {
        InTransition = false;
        switchAnim(animationAfterTransition);
    }

    public void SetAnimation(ModelFlashAnimation newAnimation){
        if ( !InTransition){
            switchAnim(newAnimation);
        }
    }


    public void show(bool b) {
        // Does nothing while the render component has no clip.
        if(renderComponent.animView.anim == null) {
            return;
        }
        renderComponent.animView.anim.visible = b;
    }

    public void showIfInsideOfCam() {
     
        if (isInsideOfCamBound()) {
            renderComponent.setAnim(modelAnim);
            show(true);
        }else {
            show(false);
        }
    }

    public bool isInsideOfCamBound() {
        return CameraFlash.mainCamera.isInFieldOfVIew(this, 100, 100);
    }

    public bool isInsideOfCamBoundMore() {
        return CameraFlash.mainCamera.isInFieldOfVIew(this, 300, 300);
    }

    internal void switchAnim(ModelFlashAnimation animId) {
        // Switching to the clip already in use does nothing.
        if (modelAnim.isEquals(animId))
            return;

        modelAnim = animId;
        renderComponent.setAnim(animId);
    }

    internal bool isWayOutsideOfCam() {
        return !isInsideOfCamBoundMore();
    }
}
