/*
 * Keeps the boat on the water surface. It creates and installs its own gravity-driven physics
 * component and pulls the boat back up whenever it drops below the water height sampled from the
 * scene's FxWaterMap. Each update floats the boat, then clamps x to the water's extent, then
 * clamps it to optional custom boundaries. The jump flag set by jump is cleared on landing, which
 * is what lets BoatControl allow the next jump.
 */
using UnityEngine;

public class BoatPhysics : ActorComponent
{
    private PhysicComponent physicsComponent;
    public FxWaterMap fxWater;
    public float boundariesMin = float.MinValue;
    public float boundariesMax = float.MaxValue;
    /// <summary>
    /// Set by jump and cleared in checkIfLowerThanWater once the boat is in the water and falling.
    /// </summary>
    public bool isJumping;

    private Boat boat;

    public BoatPhysics(Boat pBoat)
    {
        boat = pBoat;
        physicsComponent = new PhysicComponent();
        physicsComponent.gravX = 0;
        physicsComponent.gravY = 0.6f;
    }

    public override void start()
    {
        base.start();
        actor.addComponent(physicsComponent);
        // The physics component is also published as the actor's physicComponent, which the
        // control, particle and rotation components all read.
        actor.physicComponent = physicsComponent;
        // May be null if the scene has no FxWaterMap. The float check and water-bounds crop cope
        // with that, but jump does not.
        fxWater = MainGame.instance.gameSceneManager.gameScene.fxManager.getFirst(typeof(FxWaterMap)) as FxWaterMap;
    }

    public override void update()
    {
        base.update();
        checkIfLowerThanWater();
        cropOnWaterBounds();
        cropOnBoundaries();
    }
    private void checkIfLowerThanWater()
    {
        if (fxWater == null) return;

        if (isLowerThanWater()) {
            float waterY = fxWater.getHeightAt(actor.px);
            // A larger y means lower, so when the boat is submerged diff is negative. vy moves 20%
            // of the way toward it each update. For example, with water at 100, py at 110 and vy
            // 0, vy becomes -2.
            float diff = (int)(waterY - actor.py);
            physicsComponent.vy += (diff - physicsComponent.vy) * 0.2f;

            // Landing counts only on the way down (vy > 0) while submerged. This triggers the wave
            // and splash once per jump.
            if (isJumping && physicsComponent.vy > 0) {
                onLand();
                isJumping = false;
            }
        }
    }
    private void cropOnWaterBounds() {
        if (fxWater == null) return;
        if (actor.px < fxWater.getXMin()) {
            physicsComponent.vx = 0;
            actor.px = fxWater.getXMin();
        }
        if (actor.px > fxWater.getXMax()) {
            physicsComponent.vx = 0;
            actor.px = fxWater.getXMax();
        }
    }

    public void jump()
    {
        fxWater.fakeWaveMedium(actor.px, 4);
        isJumping = true;
        boat.boatParticle.splashSmall();
    }
    public void onLand()
    {
        fxWater.fakeWaveMedium(actor.px, 4);
        boat.boatParticle.splash();
    }

    private bool isPointLowerThanWater(int x, int y)
    {
        if (fxWater == null) return false;
        float height = fxWater.getHeightAt(x);
        return (y > height);
    }

    public void SetBoundaries(float i_Min, float i_Max) {
        boundariesMin = i_Min;
        boundariesMax = i_Max;
    }

    private void cropOnBoundaries() {
        // This runs after cropOnWaterBounds, so where the two ranges disagree the custom
        // boundaries win.
        if (actor.px < boundariesMin) {
            physicsComponent.vx = 0f;
            actor.px = boundariesMin;
        }
        if (actor.px > boundariesMax) {
            physicsComponent.vx = 0f;
            actor.px = boundariesMax;
        }
    }

    public bool isLowerThanWater() {
        return isPointLowerThanWater((int)actor.px, (int)actor.py);
    }
}
