/*
 * Laser effect drawn in the back effects layer that destroys itself when its animation ends,
 * shakes, and aims its collision circle at Hero.allCollisionEnemy. On start it spawns two DNA-line
 * effects, one reversed, timed against the final boss's timeline. A five-step timer is reset
 * whenever it completes while the animation is still at frame 20 or below.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FullPowerAmmoLazer : Ammo
{
    SimpleTimer simpleTimer;

    public FullPowerAmmoLazer()
    {
        this.renderComponent.setAnim(ModelFlashAnimationEnum.FX_FULL_POWER_LAZER);
        // Moves the animation view under the back effects container, out of the ammo layer the
        // base constructor placed it in.
        this.renderComponent.animView.addChildOnNewParent(CameraFlashContainers.instance.backFxVisual);
        this.renderComponent.animView.addEndCallback(new Callback(this.destroy));

        this.physicComponent = PhysicComponent.addToActor(this);
        this.circleColComponent.setTargets(Hero.allCollisionEnemy);

        EffectShake.addToActor(this, 50, 0);

        // The timer is kept so checkToDmg can poll and reset it every update.
        this.simpleTimer = this.addComponent(new SimpleTimer()) as SimpleTimer;
        this.simpleTimer.waitMax = 5;
    }

    public override void start()
    {
        base.start();
        createDNALine(true);
        createDNALine(false);
    }

    public override void update()
    {
        base.update();

        this.checkToDmg();
    }


    private void checkToDmg()
    {
        // Nothing happens until the timer completes; after frame 20, a completed timer stays
        // completed.
        if (!this.simpleTimer.isCompleted())
        {
            return;
        }

        if (!canDoDmg())
        {
            return;
        }

        this.simpleTimer.reset();
    }

    private bool canDoDmg()
    {
        if (renderComponent.animView.getCurrentFrame() > 20)
        {
            return false;
        }
        return true;
    }

    private void createDNALine(bool reversed)
    {
        // The line is created before the boss lookup, so when no BossFinal2 exists it is neither
        // initialized with a spawn nor positioned.
        FxDNALine l = FxDNALine.create();

        BossFinal2 boss = (MainGame.instance.gameSceneManager.gameScene.enemyManager.getFirst(typeof(BossFinal2)) as BossFinal2);

        if (boss == null)
        {
            return;
        }

        // Ties the line to the boss timeline's current jukebox position, with a warning of 0 and
        // an outro of 100.
        MetaSpawn meta = MetaSpawn.createInTime(ModelSpawnEnum.DNA_LINE, boss.timeline.getJukeboxPosition());
        meta.getTimeline().setWarning(0);
        meta.getTimeline().setOutro(100);

        l.initWithMetaspawn(meta);
        l.px = this.px;
        l.py = this.py;
        l.rotation = 270;
        l.size = 20;
        l.width = 50;
        l.widthSpeed = 2;
        l.delay = 15;
        l.distBetweenDot = 20;
        l.reversed = reversed;
        l.modelAnim = ModelFlashAnimationEnum.FX_FULL_POWER_LAZER_PARTICLE;
        l.isFullPowerParticle = true;
    }
}
