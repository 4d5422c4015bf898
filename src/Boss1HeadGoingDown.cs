/// <summary>
/// Runs a boss head that appears at the camera's top center with vertical speed 5 and is removed
/// once it leaves the camera bounds. Building it registers it with the enemy manager, destroys one
/// older head of this type if there is one, and removes Boss1Spin and Boss1 enemies. On the "shoot"
/// message, it kicks up by 30 and fires a BeamOnCamEdge from its position. The beam's side, left or
/// right, is chosen from the metaSpawn's first value.
/// </summary>
public class Boss1HeadGoingDown : Spawn
{
    public Boss1HeadGoingDown()
    {
        GameScene.instance.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.BOSS_1_HEADONLY_ANIM);
        renderComponent.animView.gotoAndStop(1);
        physicComponent = PhysicComponent.addToActor(this);
        physicComponent.vy = 5;
        setRandomPos();
        refresh();
        // Runs after the enemy manager has this head, so it counts itself when checking for more
        // than one.
        destroyOtherBoss1();
        GameScene.instance.enemyManager.destroyAll(typeof(Boss1Spin));
        GameScene.instance.enemyManager.destroyAll(typeof(Boss1));
        LogicDestroyOutsideOfCamBounds.addToActor(this);
    }
    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.px;
        py = CameraFlash.mainCamera.boundsFOV.top;
    }
    public static void destroyOtherBoss1()
    {
        VectorFlash<Actor> allBoss = GameScene.instance.enemyManager.appendAllInstanceOf(typeof(Boss1HeadGoingDown ), new VectorFlash<Actor>());
        // Only the first listed instance is destroyed, so one call removes at most one head.
        if (allBoss.Length > 1)
        {
            Boss1HeadGoingDown selected = allBoss[0] as Boss1HeadGoingDown;
            selected.destroy();
        }
    }
    public override void receiveMessage(string str)
    {
        base.receiveMessage(str);
        switch (str) {
            case "shoot":
                EffectKickBack.addToActor(this, 0, -30);
                BeamOnCamEdge b = BeamOnCamEdge.createBeamOnCamEdge();
                b.syncWithMusic(ModelSpawnEnum.BEAM_ON_CAMEDGE, this);
                // A value below 0.5 puts the beam on the left; 0.5 or above puts it on the right.
                if (MyMath.randomFromMetaSpawn(metaSpawn,0) < 0.5f)
                {
                    b.modelSide = ModelSideEnum.LEFT;
                }
                else
                {
                    b.modelSide =ModelSideEnum.RIGHT;
                }
                b.px = px;
                b.py = py;
                // The beam skips its warning phase.
                b.skipWarningTime();
                break;
        }
    }

    public static Boss1HeadGoingDown create()
    {
        Boss1HeadGoingDown h = new Boss1HeadGoingDown();
        return h;
    }

}
