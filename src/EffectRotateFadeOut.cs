/*
 * Spins its actor for durationMax frames at a speed that falls toward zero, then removes itself.
 * start() first turns the actor backward by the whole amount the spin will add, reduced mod 360,
 * so it ends at its starting angle. With 180 frames at speed 30, the sum is 30·(0+…+179)/180 =
 * 2685, which reduces to 165 degrees.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class EffectRotateFadeOut : ActorComponent {
    public float duration = 180;
    public float durationMax = 180;

    public float rotationSpeedAtMax = 30;


    public EffectRotateFadeOut() {
    }

    public override void start() {
        base.start();
        duration = durationMax;
        actor.renderComponent.animView.rotation -= getRotateComplete();
    }

    public override void update() {
        base.update();
        if (duration > 0) {
            // Decrementing before the update adds the terms for 179 down to 0, the same terms
            // getRotateComplete sums.
            duration--;
            actor.renderComponent.animView.rotation += getPrctLeft() * rotationSpeedAtMax;
        } else {
            destroyAndRemoveFromActor();
        }
    }

    float getRotateComplete() {
        float totalRotate = 0;
        for (int i = 0; i < duration; i++) {
            totalRotate += (i / durationMax) * rotationSpeedAtMax;
        }

        while (totalRotate >= 360) {
            totalRotate -= 360;
        }
        return totalRotate;
    }

    public float getPrctLeft() {
        return duration / durationMax;
    }
}
