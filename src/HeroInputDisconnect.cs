/*
 * Lets a local player leave by holding the disconnect input, while a countdown ring fades in on
 * the hero. Holding for 60 consecutive updates removes the player, spawns ripple and dash effects
 * and fires callbackOnDisconnect. Releasing resets the count and fades the ring out. A player
 * whose control type is none is removed at once. In promo events, holding a separate input for 60
 * updates disconnects everyone.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class HeroInputDisconnect : ActorComponent {
	public Callback callbackOnDisconnect;
	
	public int disconnectWait;
    public int secretDisconnectWait;

    public Hero hero;
	public RenderComponent heroDisconnect;
	public LogicAlphaOnOff logicDisconnectAlpha;


    public HeroInputDisconnect(Hero h) {
        hero = h;
		heroDisconnect = RenderComponent.addToActor(h, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.HERO_COOLDOWN_DISCONNECT);
		heroDisconnect.animView.gotoAndStop(1);
		logicDisconnectAlpha = new LogicAlphaOnOff(heroDisconnect.animView.anim);
		logicDisconnectAlpha.isOn = false;
		hero.addComponent(logicDisconnectAlpha);
		logicDisconnectAlpha.easeSpeed = 0.08f;
    }
	
	public MovieClip cooldownMc{
		get{
			if(heroDisconnect == null) return null;
			if(heroDisconnect.animView == null) return null;
			if(heroDisconnect.animView.anim == null) return null;
			return (MovieClip)heroDisconnect.animView.anim.getChildByName("cooldownMc");
		}
	}
	
    override public void update() {
        base.update();
        if(shouldDisconnectNow())
        {
            deconnnectAndDie();
            return;
        }

        if (canDisconnect() && disconnectInput())
        {
            disconnectWait++;
			logicDisconnectAlpha.isOn = true;
			if(cooldownMc!=null){
				// The shown frame follows the remaining fraction: with 10 frames and
				// disconnectWait 30, dist is 0.5 and the frame is floor(9 * 0.5 + 1) = 5.
				float dist =(1 - (float)disconnectWait / 60f);
				int newFrame = MathFlash.floorInt((cooldownMc.totalFrames-1) * dist +1);
				cooldownMc.gotoAndStop(newFrame);
			}
			if(disconnectWait >= 60) {
				// Promo builds force removal; player 1 cannot reach this branch at all, because
				// canDisconnect refuses them.
				deconnnectAndDie(VersionInfo.isPromoVersionType());
				return;
			}
		}else{
			disconnectWait = 0;
			logicDisconnectAlpha.isOn = false;
		}

        if (MetaGameProgress.instance.modelTypeOfGame.isPromoEvent())
        {
            checkForSecretDisconnectAll();
        }
    }

    private bool shouldDisconnectNow()
    {
        // Checked before the hold logic and without forcing, so player 1 is still held to the
        // last-player rule.
        return hero.heroInputLocal.metaPlayer.modelPlayerControlType.isNone();
    }

    private bool canDisconnect() {
		if(MetaGameProgress.instance.modelTypeOfGame.isOnline()) return false;
        // Don't allow player 1 to disconnect
        if(hero.modelPlayer.isEquals(ModelPlayerEnum.PLAYER_1)) return false;
		return true;
	}
	
	public void deconnnectAndDie(bool i_ForceDisconnect = false) {
        // Without force, player 1 is kept unless every other player has already disconnected.
        if(!i_ForceDisconnect && hero.modelPlayer.isEquals(ModelPlayerEnum.PLAYER_1))
        {
            // NOTE: player 1 is allowed to disconnect if they are the only player
            if (InputManager.IsAllPlayerDisconnectedButPlayer1() == false)
            {
                return;
            }
        }
        GameEffectPlayOnce fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_RIPPLE_ANIM, hero.px, hero.py);
        GameEffectPlayOnce fx3 = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.HERO_DASH_ANIM, hero.px, hero.py);
		
		fx.renderComponent.animView.setScale(.75f);
		fx3.renderComponent.animView.setScale(.75f);

        PlayerManager.instance.disconnectPlayer(hero.modelPlayer);
        actor.destroy();
        if (callbackOnDisconnect != null)
            callbackOnDisconnect.call();

    }
	public bool disconnectInput() {
		return hero.heroInputLocal.metaPlayer.isDisconnectInput();
	}

    private void checkForSecretDisconnectAll()
    {
        //Store input of secret disconnect button
        if (InputManager.inputSecretDisconnectAll())
        {
            secretDisconnectWait++;

            if (secretDisconnectWait >= 60)
            {
                ActorPromoEventLevelLogic promoEventLevelLogic = ActorPromoEventLevelLogic.getPromoEventLevelLogic();
                if (promoEventLevelLogic != null)
                {
                    promoEventLevelLogic.DisconnectAllPlayers();
                    // Set to -60, so the input must be held another 120 updates before it triggers
                    // again; releasing it resets the count to 0.
                    secretDisconnectWait = -60;
                }
            }
        }
        else
        {
            secretDisconnectWait = 0;
        }
    }
}
