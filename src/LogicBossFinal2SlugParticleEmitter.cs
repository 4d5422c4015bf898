/*
 * Spawns BossFinal2SlugParticle actors on randomly chosen "upMc0".."upMc5" children of the
 * foreground animation each time a timer completes. Any particles still alive are destroyed along
 * with the component. The timer is reset on start and after each spawn, and setSpeed shortens its
 * interval.
 */
using UnityEngine;

public class LogicBossFinal2SlugParticleEmitter : ActorComponent {
    BossFinal2Foreground bossFinal2Foreground;
    VectorFlash<Actor> particles = new VectorFlash<Actor>();
    SimpleTimer simpleTimer;
    int offset;

    public LogicBossFinal2SlugParticleEmitter(BossFinal2Foreground pBossFinal2Foreground) {
        bossFinal2Foreground = pBossFinal2Foreground;
        simpleTimer = new SimpleTimer();
        simpleTimer.waitMax = 4;
    }

    public override void start() {
        base.start();
        simpleTimer.reset();
    }

    public override void destroy() {
        base.destroy();

        // Particles destroyed elsewhere are skipped so they are not destroyed twice.
        for (int i = 0; i < particles.length; i++) {
            Actor a = particles[i];
            if (a.destroyed) {
                continue;
            }

            a.destroy();
        }

    }

    public override void update() {
        base.update();
        simpleTimer.update();

        checkToCreateParticle();
    }

    public void setSpeed(float spd) {
		// Interval is 6 - spd, never below 2: spd 1 gives 5, and spd 5 gives 2.
		simpleTimer.waitMax = MathFlash.max(6 - spd, 2);
        simpleTimer.reset();
    }

    private void checkToCreateParticle() {
        if (!simpleTimer.isCompleted()) {
            return;
        }
        simpleTimer.reset();
        createParticleOnRandomPiece();
    }

    void createParticleOnRandomPiece() {
        MovieClip mc = getRandomPiece();
        BossFinal2SlugParticle bp = new BossFinal2SlugParticle(bossFinal2Foreground.boss, mc);
        particles.push(bp);
    }

    MovieClip getRandomPiece() {

        // Each pick advances offset, so it reads a new position in the boss's metaSpawn sequence.
        // Scaling by 6 and flooring gives indices 0..5 for draws in [0,1).
        int i = MathFlash.floorInt(MyMath.randomFromMetaSpawn(bossFinal2Foreground.boss.metaSpawn, (int)offset++) * 6);
        return getSlugChild(i);
    }

    MovieClip getSlugChild(int i) {
        return bossFinal2Foreground.renderComponent.animView.anim.getChildByName("upMc" + i) as MovieClip;
    }
}
