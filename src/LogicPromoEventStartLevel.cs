/*
 * Start-level logic for the promo event mode. initLevel sets up the chosen song: rewinds are
 * unlimited except on PROMO_3, which calls SetInitialRewinds instead. It loads the song's dynamic
 * music, points the enemy creator at its SFX view at position 0 and stops it, turns off player
 * invincibility and resets checkpoints. playLevelIntro creates heroes without powers or skins. On
 * PROMO_1 it shows a delayed tutorial whose close shows credits and starts the level after a
 * shorter delay. Fast skip bypasses both the tutorial and the Danimal intro.
 */
using UnityEngine;
using Assets.src.com.galdetra.effect;


public class LogicPromoEventStartLevel : LogicStartLevel {
    public ActorPromoEventLevelLogic actorDemoEventLevelLogic;
    /// <summary>
    /// Kept so destroy can close a tutorial that is still open when this component goes away.
    /// </summary>
    private UI_Tutorial uiTutorial;

    public LogicPromoEventStartLevel(ActorPromoEventLevelLogic pActorMultiplayerLevelLogic) : base(pActorMultiplayerLevelLogic) {
        actorDemoEventLevelLogic = pActorMultiplayerLevelLogic;
    }

    override public void destroy() {
        base.destroy();

        if (uiTutorial == null) return;
        if (!uiTutorial.destroyed) {
            uiTutorial.destroy();
        }
    }

    override public void initLevel(ModelStoryCheckpoint modelSong) {
        // A null song model leaves the level uninitialised.
        if (modelSong.isNull) {
            return;
        }

        if (!modelSong.isEquals(ModelStoryCheckpointEnum.PROMO_3)) {
            actorDemoEventLevelLogic.logicRewindMusic.infiniteRewind = true;
        }
        else {
            SetInitialRewinds();
        }

        actorDemoEventLevelLogic.metaSong = modelSong.metaSong;
        actorDemoEventLevelLogic.music = JukeBox.loadDynamicMusic(actorDemoEventLevelLogic.metaSong.modelSong.audioClip);

        actorDemoEventLevelLogic.logicEnemyCreator.sfxView = actorDemoEventLevelLogic.music.sfxViewDynamic;
        // The SFX view must be assigned before seeking, since putMusicTo works on the music
        // attached here.
        actorDemoEventLevelLogic.logicEnemyCreator.putMusicTo(0);
        actorDemoEventLevelLogic.logicEnemyCreator.stop();

        actorDemoEventLevelLogic.logicPlayers.makeAllPlayersInvincible(false);
        actorDemoEventLevelLogic.logicCheckPoint.reset();
    }



    override public void playLevelIntro() {
        if (hasToShowTutorial()) {
            // On this path checkForSpecificLevelIntro is not called; the level starts from the
            // tutorial's close callback instead.
            CallbackTimerEffect.addWaitCallFctToActor(actor, showTutorial, 2000, true);
        }
        else {
            checkForSpecificLevelIntro();
        }

        // Runs in both branches and at once, before the delayed tutorial appears.
        actorDemoEventLevelLogic.logicPlayers.createHeroesAccordingToPlayers(false, false); // no power, no skin
    }


    bool hasToShowTutorial() {
        if (VersionInfo.isFastSkip) {
            return false;
        }

        // Only PROMO_1 counts as the first level, so only it shows the tutorial.
        if (!isFirstLevel()) {
            return false;
        }
        else {
            return true;
        }
    }


    protected override bool hasToBeDanimalIntro() {
        if (VersionInfo.isFastSkip) {
            return false;
        }
        return base.hasToBeDanimalIntro();
    }


    void showTutorial() {
        uiTutorial = UI_Tutorial.showTuto(new Callback(showCreditAndStartlevel));
    }


    bool isFirstLevel() {
        return actorDemoEventLevelLogic.metaSong.modelSong.isEquals(ModelStoryCheckpointEnum.PROMO_1);
    }


    /// <summary>
    /// Called when the tutorial closes: credits appear at once and the level starts after the 1000
    /// delay.
    /// </summary>
    void showCreditAndStartlevel() {
        CallbackTimerEffect.addWaitCallFctToActor(actor, startLevel, 1000, true); // 2000 is a much to long delay, even if it is akward to start after a click.
        showCredits();
    }

    // static
    public static LogicPromoEventStartLevel addToActor(ActorPromoEventLevelLogic pActorMultiplayerLevelLogic) {
        LogicPromoEventStartLevel l = new LogicPromoEventStartLevel(pActorMultiplayerLevelLogic);
        pActorMultiplayerLevelLogic.addComponent(l);
        return l;
    }
}
