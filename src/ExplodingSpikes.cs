/*
 * A spike enemy that appears at the right edge of the view, then grows, spins and eases toward a
 * target point. It blinks 1000 before its warning time ends, then explodes into a ring of RedAmmo
 * and destroys itself. The target comes from seeded random values unless the position parameter
 * sets x or y. NUM_SPIKES and ROTATION_OFFSET shape the ring, and the side parameter can change
 * the start point.
 */
using UnityEngine;

public class ExplodingSpikes : Enemy
{
    public Point gotoPoint = new Point();
    private LogicRotate rotate;
    private float rotExplodeOffset = 0;
    private int numSpikes = 16;
    private ModelSide modelSide = ModelSideEnum.ANY;

    public ExplodingSpikes()
    {
        renderComponent.setAnim(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_EXPLODING_SPIKE_ANIM);
        setRandomPos();

        rotate = LogicRotate.addToActor(this);
        rotate.rotateSpeed = 5;
        circleColComponent.circleCol.radius = 10;

        refresh();
    }

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.boundsFOV.right;
        // Seeded indices 0, 1 and 2 give the start y, target x and target y. Target x lies 100 to
        // 400 right of the camera centre if the random value is in 0..1.
        py = CameraFlash.mainCamera.getRandomYInBounds(MyMath.randomFromMetaSpawn(metaSpawn, 0));
        gotoPoint.x = CameraFlash.mainCamera.px + 100 + MyMath.randomFromMetaSpawn(metaSpawn, 1) * 300;
        gotoPoint.y = CameraFlash.mainCamera.getRandomYInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(metaSpawn, 2), 100);

    }

    public override void applyParams(MetaSpawnParamGroup metaParams)
    {
        // The random placement is recomputed first, then overridden on each axis the position
        // parameter uses.
        setRandomPos();
        MetaSpawnParamPosition position = metaParams.getPosition();
        if (position.xUsed) {
            gotoPoint.x = position.xInWorldWithoutRandom();
		}
        if (position.yUsed) {
            gotoPoint.y = position.yInWorldWithoutRandom();
		}
        numSpikes = (int) metaParams.getNumber(ModelParamEnum.NUM_SPIKES);
        rotExplodeOffset = metaParams.getNumber(ModelParamEnum.ROTATION_OFFSET);
        modelSide = metaParams.getSide();

        // When the side is fixed rather than random, the spike is first put at its target point
        // and then setToCamEdge is applied to it.
        if (!modelSide.hasToPickRandomSide)
        {
            px = gotoPoint.x;
            py = gotoPoint.y;
            modelSide.setToCamEdge(this);
        }

    }
    public override void start()
    {
        base.start();
        // The blink is scheduled 1000 before the warning time and the explosion at the warning
        // time. boom is also called from onWarningTimeComplete.
        Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallFctToActor(this, startBlink, metaSpawn.getTimeline().warningAsNumber() - 1000, true);
        Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallFctToActor(this, boom, metaSpawn.getTimeline().warningAsNumber(), true);
    }

    public override void onWarningTimeComplete()
    {
        base.onWarningTimeComplete();
        boom();
    }

    private void startBlink()
    {
        EffectBlinking.addToActor(this, 60, 0xffffff);
        rotate.rotateSpeed += 5;
    }

    public override void update()
    {
        base.update();
        if (destroyed)
        {
            return;
        }
        // Scale grows by 0.05 per update at speed 1, and the hit radius is 8 per unit of scale: a
        // scale of 2 gives a radius of 16.
        renderComponent.animView.scaleX += 0.05f * GameSpeed.getSpeed();
        renderComponent.animView.scaleY += 0.05f * GameSpeed.getSpeed();
        circleColComponent.circleCol.radius = 8 * renderComponent.animView.scaleX;

        // Closes 10% of the remaining gap per update at speed 1, so the spike slows as it nears
        // the target.
        px += (gotoPoint.x - px) * 0.1f * GameSpeed.getSpeed();
        py += (gotoPoint.y - py) * 0.1f * GameSpeed.getSpeed();
    }

    private void boom()
    {
        // Snaps to the target so the ring is centred there even if the easing had not finished.
        px = gotoPoint.x;
        py = gotoPoint.y;
        // In photosensitive mode, a static HERO_DASH_ANIM effect is played at the explosion point.
        if (MetaGameProgress.instance.metaOptions.metaOptionsSettings.photosensitiveMode)
            GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.HERO_DASH_ANIM, px, py);
        explode();
        destroy();
        // A white EffectFlashColor follows, with prct set to 0.5.
        EffectFlashColor a = EffectFlashColor.create(0xffffff, 10);
        a.prct = 0.5f;

    }
    private void explode()
    {
        WeaponCircleComponent weapon = WeaponCircleComponent.addWeaponCircleToActor(this);
        weapon.ammoNum = numSpikes;
        weapon.rotOffset = rotExplodeOffset;
        // numSpikes RedAmmo are fired in one shoot call, starting from rotExplodeOffset at a
        // circle velocity of 15.
        weapon.circleVelocity = 15;
        weapon.ammoClass = typeof(RedAmmo);
        weapon.shoot(0, 0);
    }

    public static ExplodingSpikes create()
    {
        return new ExplodingSpikes();
    }
}
