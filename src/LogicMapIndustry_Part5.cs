/*
 * Map logic for the tower level. start attaches the helper components (several of them disabled),
 * sets hero speed, builds the trail graph and cutscene objects, and sets the background colour.
 * The TOWER_BOSS_2 checkpoint decides between two starts. An intro start uses the first node of
 * "node" and keeps navigation off after transitions and hero placement. Any other start uses
 * nodeEnd and immediately starts the boss-particle and creature loops. The three looping sounds
 * are held in fields and faded out when a song is entered or the map is destroyed.
 */
using UnityEngine;

public class LogicMapIndustry_Part5 : LogicMap {

    public MetaMapNodeTrail node;
    public MetaMapNodeTrail nodeEnd;
    public LogicMapCavernCamBreath logicCamBreath;
    public LogicMapIndustry_Part5_Intro logicIntro;
    public LogicMapIndustry_Part5_Crown logicCrown;

    public LogicMapIndustry_Part5_ButtonView logicBtnView;
    public LogicMapIndustry_Part5_MusicSelect logicMusic;
    public LogicMapIndustry_Part5_Drop logicLotsOfDrop;
    public LogicMapIndustry_Part5_ThrowShit logicThrowShit;
    public LogicMapIndustry_Part5_ThrowShitCharging logicThrowShitCharging;
    public LogicMapIndustry_Part5_ThrowCaterpillar logicThrowCaterPillar;
    public LogicMapIndustry_Part5_FinalBossWobble logicWobble;

    /// <summary>
    /// Each stays null until its Start method runs, which is why FadeAllLoopingSound checks for
    /// null.
    /// </summary>
    JukeboxSfxComponent starDust;
    JukeboxSfxComponent bossParticle;
    JukeboxSfxComponent creatureSound;

    public static bool DEBUG_SkipCrown = false;
    public static bool DEBUG_PlayFinal = false;

    public static bool DEBUG_SKipIntro = false;
   /// <summary>
   /// Applied to the screen camera's background at the end of start.
   /// </summary>
   UnityEngine.Color32 BGColor = new UnityEngine.Color32(12,10,18,255);

    public override void start () {
        base.start();


        // The breath effect is attached but stopped at once.
        logicCamBreath = new LogicMapCavernCamBreath();
        actor.addComponent(logicCamBreath);
        logicCamBreath.stopBreath();

        logicLotsOfDrop = new LogicMapIndustry_Part5_Drop(this);
        actor.addComponent(logicLotsOfDrop);
            logicLotsOfDrop.enabled = false;

        // Not added to the actor as a component, so destroy releases it explicitly.
        logicMusic = new LogicMapIndustry_Part5_MusicSelect(this);

        logicThrowShit = new LogicMapIndustry_Part5_ThrowShit(this);
        actor.addComponent(logicThrowShit);
        logicThrowShit.enabled = true;

        logicWobble = new LogicMapIndustry_Part5_FinalBossWobble(this);
        actor.addComponent(logicWobble);
        logicWobble.enabled = false;


        logicThrowShitCharging = new LogicMapIndustry_Part5_ThrowShitCharging(this);
        actor.addComponent(logicThrowShitCharging);
        logicThrowShitCharging.enabled = false;

        logicThrowCaterPillar = new LogicMapIndustry_Part5_ThrowCaterpillar(this);
        actor.addComponent(logicThrowCaterPillar);
            logicThrowCaterPillar.enabled = false;

        actorMapLogic.controlFromMap.speedNormal = 3;


        // Graph nodes and the starting node are set before the cutscene objects and the button
        // view are created.
        buildGraph();
        buildAnimations();

        logicBtnView = new LogicMapIndustry_Part5_ButtonView(this);
		tk2dCamera.Instance.ScreenCamera.backgroundColor = BGColor;

        actorMapLogic.cameraLogic.follow.offsetY = 0;
    }

    /// <summary>
    /// After the base teardown, the music is destroyed and each looping sound that was started
    /// fades out over 30.
    /// </summary>
    public override void destroy() {
        base.destroy();
        logicMusic.destroy();
        FadeAllLoopingSound();
    }

    private void FadeAllLoopingSound() {
        if (starDust != null) {
            starDust.fadeToDestroy(30);
        }
        if (bossParticle != null) {
            bossParticle.fadeToDestroy(30);
        }
        if (creatureSound != null) {
            creatureSound.fadeToDestroy(30);
        }
    }

    /// <summary>
    /// Volume 0, refresh, stop and play restart the loop silently before it fades up to 0.1 over
    /// 30. The two methods below use the same pattern.
    /// </summary>
    public void StartStarDustSound() {
        starDust = JukeBox.playSoundLoop(ModelSoundEnum.SFX_HEX_TOWER_STARDUST, actor, true);
        starDust.sfxView.volume = 0;
        starDust.sfxView.refresh();
        starDust.sfxView.stop();
        starDust.sfxView.play();
        starDust.fadeTo(0.1f, 30);
    }
    public void StopStarDustSound() {
        if (starDust != null) {
            starDust.fadeToDestroy(30);
        }
    }

    public void StartBossParticleSound() {
        bossParticle = JukeBox.playSoundLoop(ModelSoundEnum.SFX_HEX_TOWER_BOSS_PARTICLES, actor, true);
        bossParticle.sfxView.volume = 0;
        bossParticle.sfxView.refresh();
        bossParticle.sfxView.stop();
        bossParticle.sfxView.play();
        bossParticle.fadeTo(0.1f, 30);
    }

    public void StartCreatureSound () {
        creatureSound = JukeBox.playSoundLoop(ModelSoundEnum.SFX_HEX_TOWER_BOSS_CREATURES, actor, true);
        creatureSound.sfxView.volume = 0;
        creatureSound.sfxView.refresh();
        creatureSound.sfxView.stop();
        creatureSound.sfxView.play();
        creatureSound.fadeTo(0.1f, 30);
    }

    /// <summary>
    /// Returns true unless TOWER_BOSS_2 is completed or was the last entered. A player who has
    /// started the boss song therefore skips the intro start.
    /// </summary>
    internal bool isStartingFromIntro() {
        MetaSongProgress metaSongP5_3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.TOWER_BOSS_2);
        if (metaSongP5_3.isCompleted()) {
            return false;
        }
        if (metaSongP5_3.isLastEntered()) {
            return false;
        }
        return true;
    }

    void buildGraph () {
        node = createTrailOfNodeWithPrefix("node");
        // Hides the last node of "node" and the whole nodeEnd trail. The song is injected at
        // nodeEnd's last node, and entering it fades all looping sounds.
        node.getLast().visual.visible = false;
        nodeEnd = createTrailOfNodeWithPrefix("nodeEnd");
        nodeEnd.setVisible(false);


        LogicEnterSong logicEnter = injectSongInNode(nodeEnd.getLast(), ModelStoryCheckpointEnum.TOWER_BOSS_2, true, null);
        logicEnter.callbackOnEnter = new Callback(FadeAllLoopingSound);


        if (isStartingFromIntro()) {
            metaMapGraph.startingNode = node.getFirst();
        } else {
            // A returning player starts at nodeEnd.getAt(1) with the boss ambience already
            // playing.
            metaMapGraph.startingNode = nodeEnd.getAt(1);
            StartBossParticleSound();
            StartCreatureSound();
        }
    }

    /// <summary>
    /// Toggles the static spot camera, the camera logic and its follow together.
    /// </summary>
    internal void enableCam(bool b) {
        logicCamStatic.enabled = b;
        actorMapLogic.cameraLogic.enabled = b;
        actorMapLogic.cameraLogic.follow.enabled = b;
    }

    void buildAnimations () {
        logicCrown = new LogicMapIndustry_Part5_Crown(this, animCrown);
        logicIntro = new LogicMapIndustry_Part5_Intro(this, animTower);
    }

    /// <summary>
    /// The base call runs first, so during an intro start navigation stays off whatever the base
    /// sets. placeHeroAndCamOnNode below does the same.
    /// </summary>
    public override void onEndTransition() {
        base.onEndTransition();
        if (isStartingFromIntro()) {
            logicNavigateInMap.enabled = false;
        }
    }
    public override void placeHeroAndCamOnNode(MetaMapNode metaNode) {
        base.placeHeroAndCamOnNode(metaNode);
        if (isStartingFromIntro()) {
            logicNavigateInMap.enabled = false;
        }
    }
    /// <summary>
    /// This property and the three after it cast a named child of the map's root animation.
    /// </summary>
    public MovieClip animTower {
        get {
            return (MovieClip)actor.renderComponent.animView.anim.getChildByName("animTower");
        }
    }
    public MovieClip animCrown {
        get {
            return (MovieClip)actor.renderComponent.animView.anim.getChildByName("animCrown");
        }
    }
    public MovieClip crownBtn {
        get {
            return (MovieClip)actor.renderComponent.animView.anim.getChildByName("crownBtn");
        }
    }
    public MovieClip finalBossMc {
        get {
            return (MovieClip)actor.renderComponent.animView.anim.getChildByName("finalBossMc");
        }
    }
}
