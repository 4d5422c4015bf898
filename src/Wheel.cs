/*
 * Spawns a ring of num squares orbiting the spawn position, with an optional square at the centre.
 * applyParams sets the animation, size, rotation offsets and speeds, radii, count and delay. start
 * then creates the squares either at once or through timer callbacks spaced by delay. Each update
 * advances the X and Y angles and places each created square with cos on the X radius and sin on
 * the Y radius. Unequal radii give an ellipse, and unequal speeds a distorted orbit. A pulse
 * message sets an extra radius that the tween moves back toward 0.
 */
using Assets.src.com.galdetra.effect;
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class Wheel : Spawn {
    public float rotationX;
    public float rotationY;
    public float size;
    private float rotationSpeedX;
    private float rotationSpeedY;
    private float delay;

    private bool withCenter;
    private bool withLines;
    private TweenEaseOutNumberComponent tweenDist;

    private FxSquareAppearOptimized fxSquareCenter;


    public ModelFlashAnimation modelAnim = ModelFlashAnimationEnum.ENEMY_APPEAR_ROUND_SPIKES_1;
    public float distFromCenterX = 200;
    public float distFromCenterY = 200;
    public int num = 5;
    public VectorFlash<FxSquareAppearOptimized> allSquares = new VectorFlash<FxSquareAppearOptimized>();

    public Wheel() {
        // Registers with the scene's enemy manager on construction.
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        physicComponent = PhysicComponent.addToActor(this);
        tweenDist = new TweenEaseOutNumberComponent();
        tweenDist.gotoValue = 0;
        tweenDist.value = 0;
        // The pulse offset starts at 0 and has gotoValue 0, so a pulse decays back to the base
        // radius.
        tweenDist.ease = 0.1f;
        addComponent(tweenDist);
    }

    /// <summary>
    /// Does nothing, so no random position is applied to this spawn.
    /// </summary>
    public override void setRandomPos() {

    }

    override public void start() {
        base.start();
        createAllSquares();

        // The centre square is set up like the ring squares but placed at the spawn position, and
        // later 2 units up and left in updateCenter.
        if (withCenter) {
            fxSquareCenter = FxSquareAppearOptimized.create();
            fxSquareCenter.px = px;
            fxSquareCenter.py = py;
            fxSquareCenter.renderComponent.setAnim(modelAnim);
            fxSquareCenter.AddCallbacks();
            fxSquareCenter.size = size;
            fxSquareCenter.InitCol();

            fxSquareCenter.warningTime = metaSpawn.getTimeline().warningAsNumber();
            fxSquareCenter.outroTime = metaSpawn.getTimeline().outroAsNumber();

            fxSquareCenter.gotoFrame1();
            fxSquareCenter.refresh();

        }
    }


    /// <summary>
    /// timeUsed accumulates delay, so square i, counting from 0, is due at (i+1) times delay. With
    /// delay 0 or less, every square is created at once. With num 5 and delay 0.2, the timers fire
    /// at 0.2, 0.4, 0.6, 0.8 and 1.0.
    /// </summary>
    private void createAllSquares() {
        float timeUsed = 0;

        for (int i = 0; i < num; i++) {
            timeUsed += delay;
            if (timeUsed <= 0) {
                createSquareBasedOnPosition();
            }
            else {
                CallbackTimerEffect.addWaitCallbackToActor(this, new Callback(createSquare), timeUsed, true);

            }

        }
    }

    /// <summary>
    /// The square's index in allSquares sets its angle. It is placed as soon as it is pushed.
    /// </summary>
    private void createSquare() {
        FxSquareAppearOptimized sq = FxSquareAppearOptimized.create();
        sq.renderComponent.setAnim(modelAnim);
        sq.renderComponent.animView.rotation = allSquares.Length * (360f * num);
        sq.AddCallbacks();
        sq.size = size;
        sq.InitCol();
        sq.warningTime = metaSpawn.getTimeline().warningAsNumber();
        sq.outroTime = metaSpawn.getTimeline().outroAsNumber();
        sq.gotoFrame1();
        sq.refresh();

        allSquares.push(sq);
        updatePosition();
    }

    /// <summary>
    /// Spaces squares evenly. With num 5 they sit 72 degrees apart, so index 2 is at 144 plus
    /// rotationX.
    /// </summary>
    private float getRotationForIndexX(uint i) {
        float degreePerSquare = 360f / this.num;
        return ((float) i) * degreePerSquare + rotationX;
    }

    private float getRotationForIndexY(uint i) {
        float degreePerSquare = 360f / this.num;
        return ((float) i) * degreePerSquare + rotationY;
    }

    private void createSquareBasedOnPosition() {
        createSquare();
    }

    override public void update() {
        base.update();
        this.rotationX += rotationSpeedX;
        this.rotationY += rotationSpeedY;
        updatePosition();
        updateCenter();
    }

    /// <summary>
    /// Places only squares already created; ones still waiting on a timer are not in allSquares
    /// yet.
    /// </summary>
    private void updatePosition() {
        for (int i = 0; i < allSquares.length; i++) {
            FxSquareAppearOptimized fx = allSquares[i];
            float rotX = this.getRotationForIndexX((uint) i);
            float rotY = this.getRotationForIndexY((uint)i);

            // The pulse offset tweenDist.value is added to both radii.
            fx.px = px + MyMath.myCos(rotX) * (this.distFromCenterX + tweenDist.value);
            fx.py =  py + MyMath.mySin(rotY) * (this.distFromCenterY + tweenDist.value);
        }
    }

    /// <summary>
    /// Splits on '_'. "pulse" alone pulses with 0, "pulse_50" sets the offset to 50, and other
    /// prefixes are ignored.
    /// </summary>
    override public void receiveMessage(string str) {
        string[] arrStr = str.Split('_');

        switch (arrStr[0]) {
            case "pulse":
                if (arrStr.Length <= 1) pulse(0);
                else {
                    float n = FlashUtils.myParseFloat(arrStr[1]);
                    pulse(n);
                }

                break;

        }
    }

    private void pulse(float n) {
        tweenDist.value = n;
    }

    private void updateCenter() {
        if (fxSquareCenter == null) return;

        fxSquareCenter.px = px - 2;
        fxSquareCenter.py = py - 2;

    }

    /// <summary>
    /// The custom choice replaces the animation only when it resolves to a non-null one. rotationX
    /// and rotationY both start from ROTATION_OFFSET.
    /// </summary>
    public override void applyParams(MetaSpawnParamGroup metaParams) {
        base.applyParams(metaParams);
        MetaParam param_hitOn = metaParams.getMetaParam(ModelParamEnum.CUSTOM_CHOICE);
        ModelFlashAnimation nextAnimation = ModelFlashAnimationEnum.getFromId(param_hitOn.simpleValue);
        if (!nextAnimation.isNull) modelAnim = nextAnimation;

        size = metaParams.getNumber(ModelParamEnum.SIZE);
        rotationX = metaParams.getNumber(ModelParamEnum.ROTATION_OFFSET);
        rotationY = metaParams.getNumber(ModelParamEnum.ROTATION_OFFSET);

        withLines = metaParams.getBoolStr("withLines");
        withCenter = metaParams.getBoolStr("withCenter");
        rotationSpeedX = metaParams.getNumberStr("rotationSpeedX");
        rotationSpeedY = metaParams.getNumberStr("rotationSpeedY");
        delay = metaParams.getNumberStr("delay");
        num = (int) metaParams.getNumberStr("num");
        distFromCenterX = metaParams.getNumberStr("distFromCenterX");
        distFromCenterY = metaParams.getNumberStr("distFromCenterY");
        // num of 1 or less becomes 2, which also keeps 360f / num away from zero.
        if (num <= 1) num = 2;
        this.refresh();
    }

    public static Wheel create() {
        return new Wheel();
    }
}
