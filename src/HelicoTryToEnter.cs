/*
 * Runs the hero side of helicopter travel on the map. animTakeOffOnHelico hides the hero, plays
 * take-off and hands control to the helico via onTakeOff. animLandHelico stops the helico, plays
 * the throw animation, and throwHeroes drops the main hero and then each friend on timers. onLand
 * restores the camera ease after a delay that grows with the friend count. Control is kept
 * exclusive: removeControlFromEveryone disables both the map control and the helico control before
 * one of them is enabled again. The camera follow target, ease and zoom are switched at each step.
 */
using Assets.src.com.galdetra.effect;

public class HelicoTryToEnter : ActorComponent
{
	
	public Helico helico ;
	public Callback onHeroLandedOnNode;
    private ActorMapLogic actorLogic;
    /// <summary>
    /// The map logic supplies the camera, hero cursor, friends manager and map control used
    /// throughout.
    /// </summary>
    public HelicoTryToEnter(ActorMapLogic pActorLogic)
	{
        actorLogic = pActorLogic;
    }

	public override void start()
	{
		base.start();
		this.helico = this.actor as Helico;
	}
	

	/// <summary>
	/// Velocity is zeroed and control disabled first, so input cannot move the helico during the
	/// throw animation. The camera eases slowly (0.01) to the hero cursor, and throwHeroes runs
	/// when the animation calls back.
	/// </summary>
	public void animLandHelico(MetaMapNode nearSpot)
	{
		helico.physicComponent.vx = 0;
		helico.physicComponent.vy = 0;
		helico.helicoControl.enabled = false;
		
		actorLogic.cameraLogic.follow.easeX = 0.01f;
		actorLogic.cameraLogic.follow.easeY = 0.01f;
		actorLogic.cameraLogic.follow.actorToFollow = actorLogic.heroCursor;
		actorLogic.cameraLogic.zoomAt(1);
		
		EffectKickBack.addToActor(helico, 0, -15);
		EffectFadeOut.addToActorWithPrct(helico, 10, 0xffffff, 0.5f);
		helico.helicoRender.throwAnim(new Callback<MetaMapNode>(throwHeroes, nearSpot));
		helico.helicoRender.animView.scaleX = helico.helicoRotate.side;
	}


	public void throwHeroes(MetaMapNode nearSpot)
	{
		// The main hero lands through onLand. Friends are queued at 50 * i + 50, so with two
		// friends at i = 0 and 1 they drop at 50 and 100. The helico leaves via gotoLand at 150.
		helico.helicoFlyingPhysics.dropHero1(nearSpot, new Callback(onLand));
		helico.helicoFlyingPhysics.enabled = false;

		VectorFlash<Hero> friends = actorLogic.friendsManager.friends;

		for(int i = 0 ; i < friends.length ; i ++)
		{
			Hero h = friends[i];
			MetaHelicoDropHeroParam metaData = new MetaHelicoDropHeroParam(h.metaPlayer.metaPlayerInfo.GetShape(), nearSpot, new Callback<Hero>(onLandFriend, h), 1 + i);
			Callback<MetaHelicoDropHeroParam> cb = new Callback<MetaHelicoDropHeroParam>(helico.helicoFlyingPhysics.dropHero, metaData);
			CallbackTimerEffect.addWaitCallbackToActor(actor, cb, 50 * i + 50, true);

        }
		CallbackTimerEffect.addWaitCallbackToActor(actor, new Callback<MetaMapNode>(helico.gotoLand, nearSpot), 150, true);

	}
	public void throwHeroesBecauseCrash(MetaMapNode nearSpot)
	{
		// A slower ease and a 350-high arc give a longer throw than a normal landing. The camera
		// follows the thrown hero effect rather than the cursor, and landing only fires
		// onHeroLandedOnNode.
		helico.helicoFlyingPhysics.prctEaseArcThrow = 0.008f;
		helico.helicoFlyingPhysics.heightArc = 350;
		GameEffect heroFx =  helico.helicoFlyingPhysics.dropHero1(nearSpot, new Callback(onLandHelicoCrash));
		actorLogic.cameraLogic.zoomAt(1);
		
		VectorFlash<Hero> friends = actorLogic.friendsManager.friends;
		
		for(int i = 0 ; i < friends.length ; i ++)
		{
			Hero h = friends[i];

			MetaHelicoDropHeroParam metaData = new MetaHelicoDropHeroParam(h.metaPlayer.metaPlayerInfo.GetShape(), nearSpot, new Callback<Hero>(onLandFriend, h), i + 1);
			Callback<MetaHelicoDropHeroParam> cb = new Callback<MetaHelicoDropHeroParam>(helico.helicoFlyingPhysics.dropHero, metaData);

			CallbackTimerEffect.addWaitCallbackToActor(actor, cb, 50 * i + 50, true);
			
		}
		
		actorLogic.cameraLogic.follow.actorToFollow = heroFx;
		
		
    }
	
	/// <summary>
	/// Each friend is shown and squashed along with the hero cursor as it lands.
	/// </summary>
	private void onLandFriend(Hero h)
	{
		actorLogic.friendsManager.showFriend(h, true);
		EffectSquash squashHeroCursor = EffectSquash.addToActor(actorLogic.heroCursor);
		squashHeroCursor.numRevolution = 2;
		
		EffectSquash squashHero = EffectSquash.addToActor(h);
		squashHero.numRevolution = 2;
	}
	
	void onLand()
	{
		showHero();
		
		EffectSquash squashHero = EffectSquash.addToActor(actorLogic.heroCursor);
		squashHero.numRevolution = 2;
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_BOUNCES_BIG);
        // With two friends, the camera ease is restored after 500 + 100 * 2 = 700.
        CallbackTimerEffect.addWaitCallFctToActor(actor, backToMapControlAfterHelico, 500 + 100 * actorLogic.friendsManager.getNumFriends(), true);
        if(onHeroLandedOnNode != null)
		{
			onHeroLandedOnNode.call();
		}
	}
	
	void onLandHelicoCrash()
	{
		if(onHeroLandedOnNode != null)
		{
			onHeroLandedOnNode.call();
		}

    }
	
	public void backToMapControlAfterHelico()
	{
		this.setCamEaseDefault();
	}
	
	private void setCamEaseDefault()
	{
		
		// 0.1 is the normal follow ease, replacing the 0.01 set while landing.
		actorLogic.cameraLogic.follow.easeX = 0.1f;
		actorLogic.cameraLogic.follow.easeY = 0.1f;
	}
	
	/// <summary>
	/// The helico is placed 70 above the node and the camera is offset 115 upward. The heroes are
	/// hidden and map control is removed via hideHero. Frame 128 of the helico animation calls
	/// onTakeOffGrabbed.
	/// </summary>
	public void animTakeOffOnHelico(MetaMapNode node)
	{
		helico.takeOff(new Callback(onTakeOff));
		helico.helicoRender.animView.addCallbackOnFrame(new Callback(onTakeOffGrabbed), 128);

		helico.px = node.x;
		helico.py = node.y - 70;
		
		actorLogic.cameraLogic.zoomAt(0.75f);
		
        actorLogic.cameraLogic.follow.actorToFollow = helico;
        actorLogic.cameraLogic.follow.offsetY = -115;
        actorLogic.cameraLogic.follow.easeY = 0.05f;

        actorLogic.friendsManager.hideAllFriendUnderHero();
        hideHero();
    }

    private void hideHero()
    {
        actorLogic.controlFromMap.enabled = false;
        actorLogic.heroCursor.renderComponent.animView.anim.visible = false;
        actorLogic.heroCursor.heroRenderer.animShadowView.anim.visible = false;
    }

    void showHero()
    {
        actorLogic.heroCursor.renderComponent.animView.anim.visible = true;
        actorLogic.heroCursor.heroRenderer.animShadowView.anim.visible = true;
    }

    private void onTakeOffGrabbed()
	{
		// All heroes are moved to hero 1 before the flying physics and joint distances are reset,
		// so the rope starts from one point.
		helico.helicoFlyingPhysics.resetAllHeroPosToHero1();
		helico.helicoFlyingPhysics.enabled = true;
		helico.helicoFlyingPhysics.resetJointsDist();
	}

	
	private void onTakeOff()
	{

		this.giveControlToHelicopter();
		// The facing held in the render scaleX moves into helicoRotate.side, and the scale is
		// reset to 1 so the body frames carry the facing from here on.
		helico.helicoRotate.side = (int)helico.helicoRender.animView.scaleX;
		helico.helicoRender.animView.scaleX = 1;
		helico.helicoFlyingPhysics.flashHeroes();

        // The 115 rise matches the -115 camera offsetY set at take-off, which
        // giveControlToHelicopter has just set back to 0.
        helico.py -= 115;
		helico.refresh();

    }

    void removeControlFromEveryone()
    {
        actorLogic.controlFromMap.enabled = false;
        helico.helicoControl.enabled = false;
    }

    /// <summary>
    /// Control goes back to the hero cursor at zoom 1, with friends controllable and the hero
    /// visible again.
    /// </summary>
    public void giveControlToSquare()
    {
        removeControlFromEveryone();

        actorLogic.controlFromMap.enabled = true;
        actorLogic.cameraLogic.follow.actorToFollow = actorLogic.heroCursor;
        actorLogic.cameraLogic.zoomAt(1);



        actorLogic.friendsManager.giveControlToAllFriends(true);

        showHero();
    }



    /// <summary>
    /// The camera follows the helico with a fast vertical ease and zoom 0.75. Friends lose control
    /// and are hidden while the heroes hang from the helico.
    /// </summary>
    public void giveControlToHelicopter()
    {
        removeControlFromEveryone();
        helico.helicoControl.enabled = true;
        
		helico.helicoRender.fly();
        helico.helicoFlyingPhysics.enabled = true;
        helico.helicoFlyingPhysics.resetJointsDist();
		
		actorLogic.heroCursor.renderComponent.animView.anim.visible = false;
        actorLogic.friendsManager.showAllFriends(false);


        actorLogic.cameraLogic.follow.actorToFollow = helico;
		
        actorLogic.cameraLogic.follow.offsetY = 0;
        actorLogic.cameraLogic.follow.easeY = .5f;
        actorLogic.cameraLogic.zoomAt(0.75f);

        actorLogic.friendsManager.giveControlToAllFriends(false);
    }

    public bool isControllingHelico()
    {
        return helico.helicoControl.enabled;
    }

    public bool isControllingHero()
    {
        return actorLogic.controlFromMap.enabled;
    }
}
