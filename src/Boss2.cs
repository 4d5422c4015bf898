// The second boss: rises into the view and runs its attacks when the level's messages say so, its hits coming from the shapes it draws.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// Holds the rise and the attack logics; each message names the step to run, such as "riseUp",
/// "atk4Start" or "atk6Start".
/// </summary>
public class Boss2 : Spawn
{
    /// <summary>
    /// The rise logic. It is made once in the constructor and driven only by the "riseUp" message.
    /// </summary>
    public LogicBoss2Rise logicRise;
    /// <summary>
    /// Every "atk4..." message calls one step of this logic, so the level's messages decide the
    /// order and timing of its steps.
    /// </summary>
    public LogicBoss2Atk4Spectrum logicAtk4;
    /// <summary>
    /// Started by "atk6Start". It is held in a field, so the message reaches the component made in
    /// the constructor.
    /// </summary>
    public LogicBoss2Atk6 logicAtk6;

    public Boss2()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.BOSS_BARRACUDA_IDLE_ANIM);
        renderComponent.animView.isLooping = true;
        // Each logic is added to this actor as a component and kept in a field, so receiveMessage
        // can call it directly.
        logicRise = addComponent(new LogicBoss2Rise()) as LogicBoss2Rise;
        logicAtk4 = addComponent(new LogicBoss2Atk4Spectrum()) as LogicBoss2Atk4Spectrum;
        logicAtk6 = addComponent(new LogicBoss2Atk6()) as LogicBoss2Atk6;
        setRandomPos();
        refresh();
    }

    /// <summary>
    /// Places the boss at the camera's starting point instead of a random spot. The constructor
    /// calls this before refresh.
    /// </summary>
    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.startingPos.x;
        py = CameraFlash.mainCamera.startingPos.y;
    }

    /// <summary>
    /// The base handler runs before the switch. Matching is exact and case-sensitive, so a null,
    /// misspelled or unknown message reaches none of the three logics.
    /// </summary>
    public override void receiveMessage(string str)
    {
        base.receiveMessage(str);
        switch (str)
        {
            case "riseUp":
                logicRise.riseUp();
                break;
            case "atk4Start":
                logicAtk4.startAtk();
                break;
            case "atk4SpinHead":
                logicAtk4.startSpinningHead();
                break;
            case "atk4Shoot":
                logicAtk4.shoot();
                break;
            case "atk4PulseHigh":
                logicAtk4.spectrumPulseHigh();
                break;
            case "atk4PulseLow":
                logicAtk4.spectrumPulseLow();
                break;
            case "atk4Stop":
                logicAtk4.stopSpectrum();
                break;
            case "atk4GoDown":
                logicAtk4.goDown();
                break;
            case "atk4GoLeft":
                logicAtk4.goLeft();
                break;
            case "atk4GoCenter":
                logicAtk4.goCenter();
                break;
            case "atk4SpeedUpWiggle":
                logicAtk4.speedUpWiggle();
                break;
            case "atk4StopWiggle":
                logicAtk4.stopWiggle();
                break;
            case "atk6Start":
                logicAtk6.startAtk();
                break;
        }
    }

    /// <summary>
    /// The constructor already adds the boss to the scene's enemy manager.
    /// </summary>
    public static Boss2 create()
    {
        return new Boss2();
    }
}
