/// <summary>
/// Enemy shockwave piece that registers with the enemy manager, gets its animation and timeline
/// sync, and starts on the bottom side at a random x position. While its timeline is idle it hits
/// heroes within radius 50 each update. setSide changes its side and refreshes its sprite rotation.
/// </summary>
public class BombShockwavePart : Spawn {
    public LogicSetOnSides logicSides;

    public BombShockwavePart() {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.@add(this);
        renderComponent = RenderComponent.addToActor(
            this, CameraFlashContainers.instance.enemyVisual,
            Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_BOMB_SHOCKWAVE_PART_ANIM
        );
        LogicSyncRenderWithTimeline.addToActor(this, 61, 80, 110);
        logicSides = LogicSetOnSides.addToActor(this);
        logicSides.setOnBottom();
        setRandomPos();
    }

    public void setSide(ModelSide modelSide) {
        logicSides.setFromModel(modelSide);
        // refresh() must follow so the sprite rotation picks up the new angle.
        refresh();
    }

    public override void setRandomPos() {
        px = CameraFlash.mainCamera.getRandomXInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(metaSpawn, 0), 100);
        py = CameraFlash.mainCamera.boundsFOV.bottom - 300f;
    }

    public override void update() {
        base.update();
        if (timeline.isInIdleTime()) {
            // The knockback points against the side angle; the x component is scaled by 2000 and
            // the y component by 1000.
            CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, 50f, MyMath.myCos(logicSides.angle) * -2000f, MyMath.mySin(logicSides.angle) * -1000f);
        }
    }

    public override void refresh() {
        base.refresh();
        renderComponent.animView.rotation = logicSides.angle;
    }

    public static BombShockwavePart create() {
        return new BombShockwavePart();
    }
}
