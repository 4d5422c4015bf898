/*
 * A downed player's floating ghost that another hero can touch to bring that player back. The
 * constructor ties the ghost to the player's controller, shows the player's shape and spins it. It
 * keeps collision off until a wait of 5 ends. start picks one of two modes, and setForPartyMode
 * must be called before start to choose party mode. In normal mode horizontal velocity keeps
 * falling and the ghost reports once when it leaves the camera; in party mode it rebounds off
 * walls while a LogicCooldown runs down and calls timerEnd. Touching a hero registers the
 * resurrection, fires callbackOnCollect and destroys the ghost.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;
using System;

public class HeroGhost : Item
{
    public HeroGhost(ModelPlayer pModelPlayer)
    {
        this.modelPlayer = pModelPlayer;
        // Looked up once and kept; refresh reads the player's current shape frame from it.
        this.metaPlayerController = PlayerManager.instance.getFromModel(this.modelPlayer);
        this.physicComponent = PhysicComponent.addToActor(this);
        this.renderComponent.setAnim(ModelFlashAnimationEnum.HERO_GHOST_ANIM);
        this.circleColComponent.circleCol.radius = 30f;
        // Collision starts off so the ghost cannot be collected at once; startCollision turns it
        // on when the wait added below ends.
        this.circleColComponent.enabled = false;
        EffectRotate effectRotate = EffectRotate.addToActor(this);
        effectRotate.xDistance = 0f;
        effectRotate.rotY = 45f;
        effectRotate.speedRotY = 5f;
        this.isOutOfScreen = false;
        // Hidden by default; only the party branch of start shows the cooldown clip.
        this.cooldownMcContainer.visible = false;
        this.refresh();
        CallbackWaitEffect.addWaitCallFctToActor(this, this.startCollision, 5f);
    }

    public override void start()
    {
        base.start();
        if (!this.isParty)
        {
            LogicDestroyOutsideOfCamBounds logicDestroyOutsideOfCamBounds = LogicDestroyOutsideOfCamBounds.addToActor(this);
            logicDestroyOutsideOfCamBounds.callbackOnOutsideOfScreen = new Callback(this.CallbackOutsideOfScreen);
        }
        else
        {
            this.addComponent(new LogicReboundOnWalls());
            // The component advances cooldownMc's frames as its timer runs and calls timerEnd when
            // the timer completes.
            this.logicCooldown = new LogicCooldown(this.cooldownMc);
            this.addComponent(this.logicCooldown);
            this.cooldownMcContainer.visible = true;
            this.logicCooldown.startCooldown(new Callback(this.timerEnd));
            // The launch angle falls between 135 and 225 and the speed is 3; for example, random
            // 0.5 gives angle 180.
            float angle = MathFlash.random() * 90f + 135f;
            this.physicComponent.vx = MyMath.myCos(angle) * 3f;
            this.physicComponent.vy = MyMath.mySin(angle) * 3f;
        }
    }

    private void CallbackOutsideOfScreen()
    {
        // The flag limits the registration and the callback to the first report.
        if (this.isOutOfScreen)
        {
            return;
        }
        this.isOutOfScreen = true;
        RegisterManager.instance.RegisterGhostFloatOutOfTheScreen(this.modelPlayer);
        if (this.callbackOnOutOfScreen != null)
        {
            this.callbackOnOutOfScreen.call();
        }
    }

    private void timerEnd()
    {
        if (this.destroyed)
        {
            return;
        }
        // A ghost whose collision is not yet enabled outlives the cooldown end, and no collect
        // callback fires.
        if (!this.circleColComponent.enabled)
        {
            return;
        }
        // Unlike onCollision, destroy runs here before the callback.
        this.destroy();
        if (this.callbackOnCollect != null)
        {
            this.callbackOnCollect.call();
        }
    }

    private void startCollision()
    {
        this.circleColComponent.enabled = true;
    }

    public void setForPartyMode()
    {
        this.isParty = true;
    }

    public MovieClip heroMc
    {
        get
        {
            return (MovieClip)this.renderComponent.animView.anim.getChildByName("heroMc");
        }
    }

    public MovieClip helpMc
    {
        get
        {
            return this.renderComponent.animView.anim.getChildByName("helpMc") as MovieClip;
        }
    }

    public override void refresh()
    {
        base.refresh();
        // Both clips jump to the frame of the player's current shape, so calling refresh after a
        // shape change updates them.
        this.heroMc.gotoAndStop(this.metaPlayerController.metaPlayerInfo.GetShape().frame);
        this.helpMc.gotoAndStop(this.metaPlayerController.metaPlayerInfo.GetShape().frame);
    }

    public override void update()
    {
        base.update();
        if (!this.isParty)
        {
            // vx drops by 0.01 on every update, so after 100 updates it is 1 lower than where it
            // started.
            this.physicComponent.vx += -0.01f;
        }
        else
        {
            this.refreshCooldown();
        }
    }

    private void refreshCooldown()
    {
        if (this.logicCooldown == null)
        {
            return;
        }
        this.logicCooldown.refresh();
    }

    protected override void onCollision()
    {
        if (this.destroyed)
        {
            return;
        }
        // Any other actor still leads to the collect callback and destroy; only a Hero triggers
        // the resurrection and the challenge count.
        Hero hero = this.circleColComponent.hasCollidedWith as Hero;
        if (hero != null)
        {
            RegisterManager.instance.RegisterPlayerResurect(hero.modelPlayer, this.modelPlayer, this.px, this.py);
            // The rescue counts toward challenge progress only for a local rescuer in a challenge
            // level.
            if (hero.metaPlayer.modelPlayerType.isLocal() && hero.actorNormalLevelLogic is ActorChallengeLevelLogic)
            {
                MetaGameProgress.instance.addChallengeRescueFriend();
            }
        }
        if (this.callbackOnCollect != null)
        {
            this.callbackOnCollect.call();
        }
        this.destroy();
    }

    public MovieClip cooldownMcContainer
    {
        get
        {
            return (MovieClip)this.renderComponent.animView.anim.getChildByName("cooldownMc");
        }
    }

    public MovieClip cooldownMc
    {
        get
        {
            return (MovieClip)this.cooldownMcContainer.getChildByName("cooldownMc");
        }
    }

    /// <summary>
    /// Scans the scene's item list in order and returns the first ghost whose player equals the
    /// given model, or null if none matches.
    /// </summary>
    public static HeroGhost getHeroFromModelPlayer(ModelPlayer modelPlayer)
    {
        ActorObjectManager itemManager = MainGame.instance.gameSceneManager.gameScene.itemManager;
        int i = 0;
        while (i < itemManager.actorList.length)
        {
            HeroGhost heroGhost = itemManager.actorList[i] as HeroGhost;
            if (heroGhost != null)
            {
                if (heroGhost.modelPlayer.isEquals(modelPlayer))
                {
                    return heroGhost;
                }
            }
            i++;
        }
        return null;
    }

    public ModelPlayer modelPlayer;

    public Callback callbackOnCollect;

    public Callback callbackOnOutOfScreen;

    private MetaPlayer metaPlayerController;

    private bool isParty;

    private LogicCooldown logicCooldown;

    private bool isOutOfScreen;
}
