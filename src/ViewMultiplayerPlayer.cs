/*
 * Animates one player slot on the join screen. For players 2 to 4, a frame-goto logic moves the
 * clip to frame 30 while that player is connected and back to frame 1 when not; player 1's target
 * is never changed. Every update eases the clip's x towards xGoto, which the join view sets. For
 * players 2 to 4, holding the disconnect input fills a leave meter, and a full meter disconnects
 * the player. The shape and text clips fade out while the meter is visible.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class ViewMultiplayerPlayer : ViewBase {
	
	private const int ACTIVE_FRAME = 30;

	private LogicGotoFrame logicGoto;

	

	public ModelPlayer modelPlayer;
	FlashAnimationView heroShape;
	ViewPlayerLeave leaveView;


	LogicAlphaOnOff logicAlphaOnOffController;
	LogicAlphaOnOff logicAlphaOnOffShape;
	LogicAlphaOnOff logicAlphaOnOffPText;
	public float xGoto;
	float xStart;




	public ViewMultiplayerPlayer(Actor pActor, DisplayObject pVisual, ModelPlayer pModelPlayer) : base(pActor, pVisual)
	{
		this.modelPlayer = pModelPlayer;
		
		// xStart keeps the starting x so destroy can put the clip back after easing has moved it.
		this.xGoto = visual.x;
		this.xStart = visual.x;
		this.logicGoto = new LogicGotoFrame(1, this.visualMc);
		this.actor.addComponent(this.logicGoto);

		heroShape = new FlashAnimationView(ShapeMc);
		heroShape.setAnim(ModelFlashAnimationEnum.HERO_SHAPE);
		Utils.setColorUnity(heroShape.anim, modelPlayer.color);

		// Player 1 gets no leave view, and update skips all leave handling for player 1.
		if (this.modelPlayer != ModelPlayerEnum.PLAYER_1)

        { 	

			leaveView = new ViewPlayerLeave(pActor, leaveAnimMc, this.modelPlayer);

		}

		this.refresh();
		
		this.logicGoto.quickGoto();


		logicAlphaOnOffShape = new LogicAlphaOnOff(this.ShapeMc);
		this.logicAlphaOnOffShape.easeSpeed = (0.1f);
		this.actor.addComponent(this.logicAlphaOnOffShape);


		
		if (!(pMc == null)) { 
			this.logicAlphaOnOffPText = new LogicAlphaOnOff(this.pMc);
			this.logicAlphaOnOffPText.easeSpeed = (0.1f);
			this.actor.addComponent(this.logicAlphaOnOffPText);
		}


        
    }

	public override void destroy()
	{
		this.visualMc.x = xStart;
		base.destroy();
		heroShape.destroy();
		this.ShapeMc.transform .mustUpdateConcatened = true;
	}

	override public void refresh() {
		base.refresh();
		

		MetaPlayer mPlayer = PlayerManager.instance.getFromModel(this.modelPlayer);
		
		// if player is not player 1 and is connected.
        if (this.modelPlayer != ModelPlayerEnum.PLAYER_1) {
			if (!mPlayer.modelPlayerType.isNone()) {
                this.logicGoto.frame = ( ACTIVE_FRAME);
            } else {
                // onHidden is attached only when the slot was not already at frame 1, so the join
                // view is refreshed and re-lays out the slots once the clip reaches frame 1.
                if (logicGoto.frame != 1) { 
                    this.logicGoto.callbackOnReach = new Callback(this.onHidden); 
                }
                this.logicGoto.frame = (1);
            }
		}
		
		
		heroShape.gotoAndStop(PlayerManager.instance.getFromModel(modelPlayer).metaPlayerInfo.GetShape().frame);
	}

	private void onHidden() {
		ViewMultiplayerJoin viewMPJoin = this.actor.getComponent<ViewMultiplayerJoin>();
		if (viewMPJoin != null) viewMPJoin.refresh();


		}

	public bool isVisible() {
		if (this.modelPlayer == ModelPlayerEnum.PLAYER_1) return true;
		// A slot also counts as visible while isOnFrame reports false, so a slot that is hiding
		// keeps its place until it settles on frame 1.
		if (this.logicGoto.frame > 1 ) return true;
		if (!this.logicGoto.isOnFrame()) return true;
		
		
		return false;
	}

	public override void update()
	{
		base.update();
		// Each update closes 20% of the remaining gap: going from x 0 to an xGoto of 46, the clip
		// moves to 9.2 and then to 16.56.
		this.visualMc.x += (this.xGoto - this.visualMc.x) * 0.2f;

		if (this.modelPlayer != ModelPlayerEnum.PLAYER_1)
		{

			MetaPlayer mPlayer = PlayerManager.instance.getFromModel(this.modelPlayer);
			if (mPlayer.isDisconnectInput())	{
				// Each update with the disconnect input held advances the meter one frame; Leave
				// returns true once the meter is past frame 100.
				var didLeave = this.leaveView.Leave();
				if (didLeave)
				{
					PlayerManager.instance.disconnectPlayer(this.modelPlayer);
				}
			}


			this.logicAlphaOnOffShape.isOn = !leaveView.isVisible();
                
            if (this.logicAlphaOnOffController != null) {
				this.logicAlphaOnOffController.isOn = !leaveView.isVisible();
			}

			if (this.logicAlphaOnOffPText != null)
			{
				this.logicAlphaOnOffPText.isOn = !leaveView.isVisible();
			}

		}
	}


	



	public MovieClip pMc {
		get { return (MovieClip)this.visual.getChildByName ("pMc"); }
	}

	public MovieClip ShapeMc {
		get { return visual.getChildByName ("ShapeMc") as MovieClip; }
	}

    public MovieClip leaveAnimMc
    {
        get { return visual.getChildByName("leaveAnimMc") as MovieClip; }
    }
    
}
