/*
 * Drives the water wave and the engine sound from the boat's horizontal speed. A 3-unit timer
 * limits waves so that, once it has completed, a new wave is made only while the boat has steering
 * input, a water map exists and |vx| is above 3. The looping sound is re-set every update, so its
 * volume follows speed directly.
 */
using UnityEngine;

internal class BoatPushedWater : ActorComponent
{
    private Boat boat;
    private FxWaterMap fxWater;
    private JukeboxSfxComponent sfxLoop;

    private SimpleTimer timer;

    public BoatPushedWater(Boat boat) {
        this.boat = boat;
        timer = new SimpleTimer();
        timer.waitMax = 3f;
    }

    public override void start()
    {
        base.start();

        // Reads the water map found by BoatPhysics.start, so this component must start after it.
        fxWater = boat.boatPhysics.fxWater;
        sfxLoop = JukeboxSfxComponent.addToActor(actor, ModelSoundEnum.SFX_HEX_GENERIC_BOAT_SWIM_LOOP, true);
        sfxLoop.fadeTo(0f, 1);
    }

    public override void update()
    {
        base.update();
        checkForWave();
        checkForSound();
    }

    private void checkForWave()
    {
        timer.update();
        // The timer is reset only when a wave is actually made. Once complete, it waits until all
        // conditions hold.
        if (!timer.isCompleted()) {
            return;
        }
        if (!boat.boatControl.isMoving()) {
            return;
        }
        if (fxWater == null) {
            return;
        }
        if (!isMovingFastEnough())
        {
            return;
        }
        timer.reset();
        // The wave is placed opposite to the motion, 15 × vx away. With vx = 4 it is 60 units
        // behind the boat.
        fxWater.fakeWaveBoatIndustry(boat.px + boat.physicComponent.vx * -15);
    }
    private void checkForSound()
    {
            // The volume is 0.1 × |vx| / 4. For example, vx = 4 gives 0.1. The volume mod is
            // zeroed each update so the direct volume is not overridden.
            float volume = Mathf.Abs(boat.physicComponent.vx / 4f);
            sfxLoop.gotoVolumeMod = 0f;
            sfxLoop.sfxView.volume =  volume * 0.10f;
            sfxLoop.sfxView.refresh();
    }

    private bool isMovingFastEnough()
    {
        if (boat.physicComponent.vx < -3) {
            return true;
        }
        if (boat.physicComponent.vx > 3) {
            return true;
        }
        return false;
    }
}
