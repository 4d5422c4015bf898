/// <summary>
/// Turns heroes into AI-driven test players. Each update fetches the scene's ActorNormalLevelLogic
/// and stops if it or its logicPlayers is absent. It then, when hasToForce4Players is set, switches
/// every inactive meta-player to AI control and resurrects it. Finally it walks the hero list,
/// attaching HeroAI_SomehowIntelligent to heroes whose meta-player passes canPlayerPlayerAI and
/// removing it from those that fail. With growingUpInHP set, each AI attachment raises the max HP
/// handed out, so heroes given AI later end up tougher.
/// </summary>
public class LogicUnitTest_SomehowIntelligent : ActorComponent {
    private ActorNormalLevelLogic actorLogic;
    
    public bool canControlPlayer1 = false;
	/// <summary>
	/// Starts at 6 and goes up by one per AI attached: the first gets 6, the second 7, the third 8.
	/// It is never reset for this component's life.
	/// </summary>
	private int maxHP = 6;
    public bool hasToForce4Players = true;
    public bool cannotBeNone = true;
    public bool growingUpInHP = true;

    public LogicUnitTest_SomehowIntelligent() {
    }

    public override void update() {
        base.update();
        // Looked up again every update; when the scene has none, nothing below runs this frame.
        this.actorLogic = (MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic);
        if (this.actorLogic == null) return;

        if(this.actorLogic.logicPlayers == null) return;
        if(this.hasToForce4Players)this.force4Players();

        this.checkIfHeroHasAI();
	}

	public void force4Players() {
		VectorFlash<MetaPlayer> metaPlayers = PlayerManager.instance.metaPlayers;
		for (int i = 0; i < metaPlayers.length; i++) {
			MetaPlayer mp = metaPlayers[i];
            // Active players are skipped. Any player still inactive is switched to AI and
            // resurrected again on each update while hasToForce4Players is true.
            if(mp.isActive())continue;
            mp.setControlType(ModelPlayerControlTypeEnum.AI);
            actorLogic.logicPlayers.resurrectPlayer(mp.modelPlayer);
		}
	}

    void checkIfHeroHasAI() {
		ActorObjectManager manager = MainGame.instance.gameSceneManager.gameScene.heroManager;
		for (int i = 0; i < manager.actorList.length; i++) {
            Hero h = (manager.actorList[i] as Hero);
            if (h == null) continue;
            if(h.destroyed)continue;
            // Heroes without a matching meta-player are left untouched, neither given nor stripped
            // of AI.
            MetaPlayer mp = PlayerManager.instance.getFromModel(h.modelPlayer);
            if(mp == null)continue;
            
            HeroAI_SomehowIntelligent hai = h.getComponent<HeroAI_SomehowIntelligent>();
            // continue, not return: a hero that may not have AI is skipped, so later
            // heroes in the list are still checked during this update.
            if (!this.canPlayerPlayerAI(mp)) {
                removeAIIfHasit(h);
                continue;
            }
            // AI is only added when absent, so the HP bump happens once per attachment. A hero
            // whose AI was removed and later re-added receives the next, higher maxHP.
            if (hai == null) {
                h.addComponent(new HeroAI_SomehowIntelligent());
                if(growingUpInHP){
                h.lifeComponent.maxHp = this.maxHP;
                h.lifeComponent.healToMax();
                this.maxHP++;
                }
            }
		}
	}

    /// <summary>
    /// Online players are rejected first, whatever the flags say. None-type players are rejected
    /// only while cannotBeNone is true, and PLAYER_1 only while canControlPlayer1 is true; every
    /// other player is allowed AI.
    /// </summary>
    bool canPlayerPlayerAI(MetaPlayer metaPlayer) {
        if (metaPlayer.modelPlayerType.isOnline()) return false;
        if (this.cannotBeNone && metaPlayer.modelPlayerType.isNone()) return false;
        if (this.canControlPlayer1 && metaPlayer.modelPlayer.isEquals(ModelPlayerEnum.PLAYER_1)) return false;
        
        
        return true;
    }
    void removeAIIfHasit(Hero h) {
            HeroAI_SomehowIntelligent hai = h.getComponent<HeroAI_SomehowIntelligent>();
            if (hai == null) return;
            // Removal is reached from the permission check, so a hero loses its AI as soon as its
            // meta-player stops qualifying.
            hai.destroyAndRemoveFromActor();
    }
}
