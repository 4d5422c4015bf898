/*
 * Emits embers at a point whose x and y the owner sets each frame. Each time the 3-long timer
 * completes, it measures how far y moved down since the last check and spawns one ember unless the
 * point is more than 100 outside the screen. Each ember gets a random size, a little gravity, a
 * sideways drift, the measured downward speed, random jitter, then fades and is destroyed.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class LogicVolcanoPlatformParticle : ActorComponent
{
    public float x;
    public float y;
    public SimpleTimer timer = new SimpleTimer();
    private float yLast;
    private float vy;

    public LogicVolcanoPlatformParticle()
    {
        timer = new SimpleTimer();
        timer.waitMax = 3;
    }
    public override void update()
    {
        base.update();
        timer.update();
        checkToCreateNew();
    }

    private void checkToCreateNew()
    {
        if (!timer.isCompleted()) {
            return;
        }
        timer.reset();
        // A yLast of 0 is treated as not yet sampled. Only downward movement is kept: y 210 after
        // 200 gives vy 10, while 190 after 200 gives 0.
        if ( yLast != 0 )
        {
            vy = y - yLast;
            if ( vy < 0 )
            {
                vy = 0;
            }
        }
        yLast = y;
        if (LogicDestroyOutsideOfCamBounds.isOutsideOfScreen(x, y, 100, 100) ) {
            return;
        }
        GameEffect gameEffect = createParticle();
    }
    private GameEffect createParticle ()
    {
        GameEffect i_fx_movieClip = GameEffect.createFx(CameraFlashContainers.instance.mapBackVisual, ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_PINK_DARK_ANIM, x, y);
        i_fx_movieClip.physicComponent = PhysicComponent.addToActor(i_fx_movieClip);
        float angle = 90;
        // Scale is 0.2 to 0.4 and speed 1 minus a quarter of it, so 0.9 to 0.95; scale 0.4 gives
        // speed 0.9.
        float scale = MathFlash.random()* 0.2f +0.2f;
        float speed = (1 - scale*0.25f);
        i_fx_movieClip.renderComponent.animView.setScale(scale);
        i_fx_movieClip.renderComponent.animView.refresh();
        i_fx_movieClip.physicComponent.gravX = 0;
        i_fx_movieClip.physicComponent.gravY = MyMath.mySin(angle) * (speed*0.25f);
        // Precedence gives speed*random - 0.5, so the drift is not centred on 0 (about -0.5 to
        // 0.45).
        i_fx_movieClip.physicComponent.vx = speed* MathFlash.random()* 1 - 0.5f;
        i_fx_movieClip.physicComponent.vy = vy;
        // Jitters the spawn point by up to 60 sideways and 5 vertically.
        i_fx_movieClip.px += MathFlash.random() * 120 - 60;
        i_fx_movieClip.py += MathFlash.random() * 10 - 5;
        if (MathFlash.random() < 0.5f )
        {
            // Half the embers also get a white fade lasting 15+speed*15 frames, for example 28 when
            // speed is 0.9.
            EffectFadeOut.addToActor( i_fx_movieClip, MathFlash.floorInt( 15+speed*15 ), 0xFFFFFF);
        }
        // Fades the ember after a wait of 30, and destroys it once it is 500 outside the camera
        // bounds.
        LogicFadeInAlphaToDestroy fadeToDestroy = LogicFadeInAlphaToDestroy.addToActor(i_fx_movieClip);
        fadeToDestroy.wait = 30;
        LogicDestroyOutsideOfCamBounds destroyOutside = LogicDestroyOutsideOfCamBounds.addToActor(i_fx_movieClip);
        destroyOutside.offset = 500;
        return i_fx_movieClip;
    }
}
