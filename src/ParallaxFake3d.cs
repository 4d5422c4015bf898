/*
 * Builds a fake 3D backdrop from five parallax strips along the top of the screen and five
 * mirrored strips along the bottom. The actor registers itself with the scene's fx manager and
 * moves horizontally at speed through its physic component. Each update re-stacks both columns of
 * strips from tweenOffset.value, so they can slide together.
 */
using UnityEngine;
public class ParallaxFake3d : Actor {
    public static int speed = -15;
    public TweenNumberComponent tweenOffset;
    VectorFlash<ParallaxLoopComponent> topParallax = new VectorFlash<ParallaxLoopComponent>();
    VectorFlash<ParallaxLoopComponent> bottomParallax = new VectorFlash<ParallaxLoopComponent>();

    public ParallaxFake3d() {
        GameScene.instance.fxManager.add(this);
        this.tweenOffset = addComponent(new TweenNumberComponent()) as TweenNumberComponent;
        this.tweenOffset.gotoValue = 0;
        this.tweenOffset.value = 0;
        this.tweenOffset.ease = 1;

        int MAX = 5;
        float currentY = 0;
        for (int i = 0; i < MAX; i++) {
            // prct falls linearly from 1 at i = 0 to 0.5 at i = 4 (0.75 at i = 2). It sets each
            // strip's scale, speed, tint and vertical spacing.
            float prct = 1 - (i / (MAX - 1f))*0.5f;
            ParallaxLoopComponent top = ParallaxLoopComponent.addToActor(this, 300 * prct, CameraFlashContainers.instance.fake3dVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_BACKGROUND_PARALLAX1_ANIM);
            // A random sign on the x scale flips about half of the strips horizontally.
            top.scale(prct * (MathFlash.random() < 0.5f ? 1 : -1), prct);
            top.speed = prct * prct;
            top.visualOffset.y = -360 + currentY;
            top.setAsBmp();
            top.setColor(0, 0, 0, 1 - prct);
            this.topParallax.push(top);

            ParallaxLoopComponent down = ParallaxLoopComponent.addToActor(this, 300 * prct, CameraFlashContainers.instance.fake3dVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_BACKGROUND_PARALLAX1_ANIM);
            // The negative y scale turns the bottom strips upside down, so they mirror the top
            // ones from the screen's bottom edge.
            down.scale(prct * (MathFlash.random() < 0.5f ? 1 : -1), -prct);
            down.speed = prct * prct;
            down.visualOffset.y = -360 + ResolutionManager.getGameHeight() - currentY;
            down.setAsBmp();
            this.bottomParallax.push(down);
            down.setColor(0, 0, 0, 1 - prct);
            // Each strip sits 25 * prct past the previous one, giving offsets 0, 25, 46.875,
            // 65.625 and 81.25.
            currentY += 25 * prct;
        }
        physicComponent = PhysicComponent.addToActor(this);
        physicComponent.vx = speed;
    }

    public override void update() {
        base.update();
        this.updateBackPosition();
    }

    public void updateBackPosition() {
        float front = this.tweenOffset.value;
        float off = 0;
        int Max = topParallax.length;

        for (int i = 0; i < this.topParallax.length; i++) {
            // Recomputes the constructor's spacing, shifted by the tween value, so a tween value
            // of 10 moves the first top strip from -360 to -350.
            off = 1 - (i / (Max - 1f)) * 0.5f;
            ParallaxLoopComponent top = topParallax[i];
            top.visualOffset.y = -360 + front;
            front += 25 * off;
        }
        // The bottom stack's base is truncated to a whole number, while the top stack uses the raw
        // tween value.
        front = (int)this.tweenOffset.value;
        for (int i = 0; i < this.bottomParallax.length; i++) {
            off = 1 - (i / (Max - 1f)) * 0.5f;
            ParallaxLoopComponent bottom = bottomParallax[i];
            bottom.visualOffset.y = -360 + ResolutionManager.getGameHeight() - front;
            front += 25 * off;
        }
    }

    public override void start() {
        base.start();
    }

    public void setSpeed(float n) {
        physicComponent.vx = n;
    }
}
