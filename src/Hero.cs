/*
 * Builds a player-controlled actor. The constructor registers it with the scene's heroManager and
 * attaches physics, renderer, collision, input, control, dash, particle, cooldown, push-back,
 * life, name display and camera-bound components. Each hero has two collision circles, one for
 * enemies and one for items, which are also pushed into static lists shared by all heroes and
 * taken out in destroy. Max life is 3, or 6 in a boss battle, doubled with assist mode, and 999 in
 * debug. The static helpers walk heroManager to find heroes or toggle their name displays.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class Hero : Actor
{
	public CollisionCircleComponent circleColComponentEnemy;
	/// <summary>
	/// Each hero adds its enemy circle in the constructor and removes it in removeCollisionEnemy,
	/// so the list holds one entry per live hero.
	/// </summary>
	public static VectorFlash<CollisionCircleComponent> allCollisionEnemy = new VectorFlash<CollisionCircleComponent>() ;

    public CollisionCircleComponent circleColComponentItem;
	public static VectorFlash<CollisionCircleComponent> allCollisionItem = new VectorFlash<CollisionCircleComponent>() ;

    public HeroControl controlComponent;
    public HeroInputLocal heroInputLocal;
    public HeroInputDisconnect heroDisconnect;
    public HeroCollisionWithEnemy heroCollisionWithEnemy;

	public HeroDashComponent dashComponent;
    public ModelPlayer modelPlayer = ModelPlayerEnum.NULL;

    public HeroParticuleComponent particuleComponent;


    public HeroRenderer heroRenderer;

    public HeroCooldown heroCooldown;

    public HeroPushedBack heroPushedBack;

    public LifeComponent lifeComponent;

    public LogicLockToCamBounds logicLimitToCamBounds;
    public HeroNameDisplay nameDisplay;
    public MetaPlayer metaPlayer;
    public ActorNormalLevelLogic actorNormalLevelLogic;

    public static int HERO_NORMAL_DIFFICULTY_LIFE = 3;
    public static int HERO_HARD_DIFFICULTY_LIFE = 1;
    public static int HERO_BOSS_NORMAL_DIFFICULTY_LIFE = 6;
    public static int HERO_BOSS_HARD_DIFFICULTY_LIFE = 2;

    public Hero(ModelPlayer pModelPlayer, ActorNormalLevelLogic pLevelLogic = null)
    {
        modelPlayer = pModelPlayer;
        // The player data is fetched from the model, and its name is shown by nameDisplay further
        // down.
        metaPlayer = PlayerManager.instance.getFromModel(modelPlayer);
        
        MainGame.instance.gameSceneManager.gameScene.heroManager.add(this);
        
        this.physicComponent = PhysicComponent.addToActor(this);

		heroRenderer = HeroRenderer.addHeroRendererToActor(this, CameraFlashContainers.instance.heroVisual, ModelFlashAnimationEnum.HERO_ANIM);
        // The hero renderer also becomes the actor's general renderComponent.
        renderComponent = heroRenderer;
		
		// The enemy circle must be created before HeroCollisionWithEnemy, whose constructor reads
		// hero.circleColComponentEnemy.
		circleColComponentEnemy = CollisionCircleComponent.addToActor(this);
        heroCollisionWithEnemy = addComponent(new HeroCollisionWithEnemy(this)) as HeroCollisionWithEnemy;

        heroInputLocal = addComponent(new HeroInputLocal()) as HeroInputLocal;
        heroDisconnect = addComponent(new HeroInputDisconnect(this)) as HeroInputDisconnect;

        circleColComponentItem = CollisionCircleComponent.addToActor(this);
		
		this.controlComponent = HeroControl.addToActor(this);
		dashComponent = HeroDashComponent.addToActor(this, pLevelLogic);

        particuleComponent = HeroParticuleComponent.addToActor(this);
        
        this.actorNormalLevelLogic = pLevelLogic;

        heroCooldown = HeroCooldown.addToActor(this);
        heroPushedBack = addComponent(new HeroPushedBack()) as HeroPushedBack;


        // Life is computed before LifeComponent is added, using the level logic passed in (null
        // gives normal life).
        int hpMax = getLifeMax(pLevelLogic);

        lifeComponent = LifeComponent.addToActor(this, hpMax);

        nameDisplay = HeroNameDisplay.addToActor(this, CameraFlashContainers.instance.heroVisual, ModelFlashAnimationEnum.HERO_NAME);
        nameDisplay.Hide(false);

        nameDisplay.SetName(metaPlayer.playerName);

        allCollisionEnemy.push(circleColComponentEnemy);
		allCollisionItem.push(circleColComponentItem);
		
		logicLimitToCamBounds = LogicLockToCamBounds.addToActor(this);
	}

    /// <summary>
    /// For example, a boss battle with assist on gives 6 * 2 = 12, and a null level logic gives 3.
    /// </summary>
    public int getLifeMax(ActorNormalLevelLogic actorNormal)
    {

        if (VersionInfo.DEBUG_1000HP)
        {
            return 999;
        }

        int lifeMax = getLifeMaxWthoutAssist(actorNormal);

        if (actorNormal != null && actorNormal.isAssistModeOn())
        {
            lifeMax *= 2;
        }

        return lifeMax;
    }

    private int getLifeMaxWthoutAssist(ActorNormalLevelLogic actorNormal)
    {
        if (actorNormal == null)
        {
            return HERO_NORMAL_DIFFICULTY_LIFE;
        }

        if (actorNormal.metaSong == null)
        {
            return HERO_NORMAL_DIFFICULTY_LIFE;
        }

        if (!actorNormal.metaSong.modelSong.isBossBattle())
        {
            return HERO_NORMAL_DIFFICULTY_LIFE;
        }

        return HERO_BOSS_NORMAL_DIFFICULTY_LIFE;
    }


    public void Resurect(int i_HpToGo)
    {
        // hp is set directly, and the cooldown then gives respawn invincibility and blocks ghost
        // pickup.
        lifeComponent.hp = i_HpToGo;
        heroCooldown.setInvincibleFromRespawn();
        heroCooldown.setCannotCollectGhostFromRespawn();

        heroRenderer.SetResurectState();

    }

   

    public override void destroy()
	{
		base.destroy();
		removeCollisionEnemy();
		removeCollisionItem();
	}

	/// <summary>
	/// The circle is disabled before removal. An IndexOf of -1 means it is already gone, so
	/// repeated calls do no harm.
	/// </summary>
	public void removeCollisionItem()
	{
		circleColComponentItem.enabled = false;
		int id = allCollisionItem.IndexOf(this.circleColComponentItem);
		if (id != -1)
		{
			allCollisionItem.splice(id, 1);
		}
	}

	public void removeCollisionEnemy()
	{
		circleColComponentEnemy.enabled = false;
		int idSplice = allCollisionEnemy.IndexOf(circleColComponentEnemy);
		if (idSplice != -1)
		{
			allCollisionEnemy.splice(idSplice, 1);
		}
		
	}
    
    /// <summary>
    /// Entries that are not Hero, or are destroyed, are skipped. Heroes match by model id, and the
    /// result is null when none matches.
    /// </summary>
    public static Hero getHeroFromModelPlayer(ModelPlayer m)
    {
        ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;

        for (int i = 0; i < heroManager.actorList.length; i++)
        {
            Hero actor = heroManager.actorList[i] as Hero;

            if (actor == null) { continue; }
            if (actor.destroyed) {  continue; }


            if (actor.modelPlayer.id == m.id)
            {
                return actor;
            }
        }

        return null;
    }

    public static void ShowPlayersNames()
    {
        ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;

        for (int i = 0; i < heroManager.actorList.length; i++)
        {
            Hero actor = heroManager.actorList[i] as Hero;

            if (actor == null) { continue; }

            actor.nameDisplay.Show();
        }
    }
    public static void HidePlayersNames()
    {
        ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;

        for (int i = 0; i < heroManager.actorList.length; i++)
        {
            Hero actor = heroManager.actorList[i] as Hero;

            if (actor == null) { continue; }

            actor.nameDisplay.Hide();
        }
    }

 
    public void setFullPowerForEnding()
    {
        heroRenderer.setFullPowerForEnding();
        switchParticleComponent(new HeroParticuleComponentFullPower());
    }

    public void switchParticleComponent(HeroParticuleComponent p)
    {
        // The old particle component is destroyed before the new one is added, so only one is
        // attached.
        particuleComponent.destroyAndRemoveFromActor();
        particuleComponent = addComponent(p) as HeroParticuleComponent;
    }

    internal void refreshLivesAndHeal(ActorNormalLevelLogic actorNormalGame)
    {
        this.lifeComponent.maxHp = getLifeMax(actorNormalGame);

        this.lifeComponent.healToMax();
    }

    /// <summary>
    /// Only an increase in max hp is added as hp. From 3 to 6 adds 3, while from 6 to 3 only lowers
    /// the max.
    /// </summary>
    internal void refreshLivesAndHealGap(ActorNormalLevelLogic actorNormalGame)
    {

        float oldMaxHp      = lifeComponent.maxHp;
        this.lifeComponent.maxHp = getLifeMax(actorNormalGame);

        float addHpGap = lifeComponent.maxHp - oldMaxHp;
        if (addHpGap > 0)
        {
            lifeComponent.addHp(addHpGap);
        }
      
    }
}
