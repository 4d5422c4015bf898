/*
 * Keeps an actor from sinking below a water surface. It looks for the scene's first FxSubstepWater
 * on start and keeps retrying each update until one is found. After that, whenever the actor is
 * not rising and is below the surface at its x, it pulls the actor most of the way up and stops
 * its fall. It also offers wave helpers, which do nothing without water, and a splash effect.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using System;

public class LogicStayOnTopOfWaterBossVolcan : ActorComponent
{
    public FxSubstepWater fxWater;

    public LogicStayOnTopOfWaterBossVolcan()
    {
    }

    public override void start()
    {
        base.start();
        refreshWater();
    }

    public override void update()
    {
        base.update();

        checkIfLowerThanWater();
    }

    private void checkIfLowerThanWater()
    {
        if (fxWater == null)
        {
            refreshWater();
            return;
        }
        checkToStickToWater();
    }

    private void checkToStickToWater()
    {
        // Rising actors, with a negative vy, are left alone.
        if (actor.physicComponent.vy < 0)
        {
            return;
        }

        if (!isLowerThanWater())
        {
            return;
        }

        int yToGo = (int)fxWater.getHeightAt(actor.px);
        int diffY = (int)( yToGo - actor.py);
        // Closes 90% of the gap each update: a surface at 500 and an actor at 520 give a diffY of
        // -20, so py becomes 502.
        actor.py += (diffY * 0.9f);
        actor.physicComponent.vy = 0;
    }

    private void refreshWater()
    {
        fxWater = MainGame.instance.gameSceneManager.gameScene.fxManager.getFirst(typeof(FxSubstepWater)) as FxSubstepWater;
    }

    private Boolean isPointLowerThanWater(int x , int y)
    {
        if (fxWater == null)
        {
            return false;
        }

        int yWater =(int) fxWater.getHeightAt((int)x);

        // A larger y means lower here, so a point is below the surface when its y exceeds the
        // water height.
        return y > yWater;
    }

    public Boolean isLowerThanWater()
    {
        return isPointLowerThanWater((int)actor.px, (int)actor.py);
    }

    public void landInWater()
    {
        if (fxWater == null)
        {
            return;
        }

        fxWater.fakeWaveBig(actor.px, 1);
        animSplash();
    }

    public void animSplash()
    {
         // Draws the splash 200 below the actor in the background container, at a scale of 1.5 and
         // 60 fps.
         GameEffect fx =  GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backgroundVisual, ModelFlashAnimationEnum.FX_BOSS_VOLCAN_SPLASH_ANIM, actor.px, actor.py + 200);
        fx.renderComponent.animView.setScale(1.5f);
        fx.renderComponent.animView.fps = 60;
    }

    public void fakeWaveBig()
    {
        if (fxWater == null)
        {
            return;
        }

        fxWater.fakeWaveBig(actor.px, 1);
    }

    public void fakeWaveMedium()
    {
        if (fxWater == null)
        {
            return;
        }

        fxWater.fakeWaveMedium(actor.px, 1);
    }
    public void fakeWaveSmall()
    {
        if (fxWater == null)
        {
            return;
        }

        fxWater.fakeWaveSmall(actor.px, 0.5f);
    }

}
