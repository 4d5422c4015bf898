/*
 * Spawns hidden bird effects near the bottom-left of the camera view, then reveals and plays each
 * one after a staggered delay. Every bird is kept in birds, so destroyAllBirds can remove them
 * all.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;

public class LogicBirdsTuto : ActorComponent
{
    public VectorFlash<GameEffect> birds = new VectorFlash<GameEffect>();

    public LogicBirdsTuto()
    {
    }

    public void addBirdsOverTime()
    {
        // All three birds are created at once; the staggering comes from the delay set in addBird.
        for (int i = 0; i < 3; i++)
        {
            addBird();
        }
    }

    public void addBird()
    {
        float _x = CameraFlash.mainCamera.boundsFOV.left;
        float _y = CameraFlash.mainCamera.boundsFOV.bottom;
        _x += Utils.pickNumberBetween(MathFlash.random(), -100f, 50f);
        _y += Utils.pickNumberBetween(MathFlash.random(), -100f, 200f);
        GameEffect _fx = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_TUTO_BIRD, (int)_x, (int)_y);
        _fx.renderComponent.animView.anim.visible = false;
        _fx.renderComponent.animView.gotoAndStop(1);
        _fx.renderComponent.animView.timeBased = false;
        birds.push(_fx);
        // The delay grows with the list length after the push: the first bird waits 5500 plus up
        // to 250, the second 6000 plus up to 250, and the third 6500 plus up to 250.
        CallbackTimerEffect.addWaitCallbackToActor(_fx, new Callback<GameEffect>(playBird, _fx), 5000 + birds.length * 500 + Utils.pickNumberBetween(MathFlash.random(), 0f, 250f));
    }

    private void playBird(GameEffect fx)
    {
        fx.renderComponent.animView.anim.visible = true;
        fx.renderComponent.animView.gotoAndPlay(1);
    }

    public void destroyAllBirds()
    {
        // Pops until the list is empty, destroying each bird, so the list can be refilled
        // afterwards.
        while (birds.Length > 0)
        {
            GameEffect _fx = birds.pop();
            _fx.destroy();
        }
    }
}
