/*
 * Plays the join animation when a player is added during play, then ramps the music and game speed
 * back up. The constructor sets up a non-looping 45 fps animation with a sound at frame 10 and a
 * zoom at frame 50. It also lowers the music volume to 0.25 and sets its playback speed to -1.
 * Frame 130, registered in start, fires callbackOnAddedNewPlayer, sets the music to speed 0 and
 * full volume, and starts the ramp. It also frees heroes from game speed and makes them
 * invincible. update then raises playback speed by speedMod each frame until it reaches 1, and
 * onEnd destroys the UI, fires callbackOnEnd and restores the heroes.
 */
using flash.display;
public class UI_NewPlayer : UIBase
{
    #region MOVIE CLIPS
    public MovieClip squareMc { get { return (visual.getChildByName("squareMc") as MovieClip); } }
    public MovieClip zoomInMc { get { return (visual.getChildByName("zoomInMc") as MovieClip); } }
    public MovieClip player1Mc { get { return (zoomInMc.getChildByName("player1Mc") as MovieClip); } }
    public MovieClip player2Mc { get { return (zoomInMc.getChildByName("player2Mc") as MovieClip); } }
    public MovieClip player3Mc { get { return (zoomInMc.getChildByName("player3Mc") as MovieClip); } }
    public MovieClip player4Mc { get { return (zoomInMc.getChildByName("player4Mc") as MovieClip); } }
    #endregion
    
    /// <summary>
    /// Chooses which of the four player icons is shown and the colour applied to it and the square.
    /// </summary>
    public ModelPlayer modelPlayer;
    public Callback callbackOnEnd;
    public Callback callbackOnAddedNewPlayer;
    
    /// <summary>
    /// Stays 0 until frame 130, so update does not ramp before then; after that, playback speed
    /// rises by 0.005 per update.
    /// </summary>
    float speedMod;
    JukeboxDynamicMusicComponent music;

    public UI_NewPlayer(ModelPlayer pModelPlayer, JukeboxDynamicMusicComponent pMusic) : base(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.UI_NEWPLAYER_ANIM)
    {        
        this.music = pMusic;
        this.modelPlayer = pModelPlayer;
        this.renderComponent.animView.isLooping = false;
        this.renderComponent.animView.fps = 45;
        this.renderComponent.animView.registerSound(10, ModelSoundEnum.ID_SFX_UI_PRESS_START_2);
        this.renderComponent.animView.addCallbackOnFrame(new Callback(this.onFrame50), 50);

        this.music.sfxViewDynamic.volume = 0.25f;
        JukeBox.playSound(ModelSoundEnum.ID_SFX_POWERUP_2);
        JukeBox.playSound(ModelSoundEnum.ID_SFX_POWERUP_2);
        JukeBox.playSound(ModelSoundEnum.ID_SFX_UI_PRESS_START_1);
        player1Mc.gotoAndStop(1);
        player2Mc.gotoAndStop(2);
        player3Mc.gotoAndStop(3);
        player4Mc.gotoAndStop(4);
        this.speedMod = 0f;
        // Held at -1 until onFrame130 resets it to 0.
        this.music.sfxViewDynamic.playbackSpeed = -1f;
        this.refresh();
    }

    public override void start()
    {
        base.start();
        this.renderComponent.animView.addCallbackOnFrame(new Callback(this.onFrame130), 130);
    }

    void onFrame130()
    {
        if ((this.callbackOnAddedNewPlayer != null))
        {
            this.callbackOnAddedNewPlayer.call();
        }
        this.music.sfxViewDynamic.playbackSpeed = 0f;
        this.music.sfxViewDynamic.volume = 1f;
        this.speedMod = 0.005f;
        // Heroes ignore GameSpeed during the ramp so they move normally while the rest of the game
        // speeds back up; onEnd sets this back to true.
        this.respectGameSpeed(GameScene.instance.heroManager.actorList, false);
        this.setHeroInvincible();
    }

    /// <summary>
    /// Sets the game-speed flag on every actor in the list.
    /// </summary>
    public void respectGameSpeed(VectorFlash<Actor> list, bool b)
    {
        uint numActors = (uint)list.length;
        for (int i = 0; i < numActors; i++)
        {
            Actor actor = list[i];
            actor.physicComponent.respectGameSpeed = b;
        }
    }

    /// <summary>
    /// Only actors that cast to Hero are made invincible; other actors in the list are skipped.
    /// </summary>
    public void setHeroInvincible()
    {
        for (int i = 0; i < GameScene.instance.heroManager.actorList.length; i++)
        {
            Hero hero = (GameScene.instance.heroManager.actorList[i] as Hero);
            if ((hero != null))
            {
                hero.heroCooldown.setInvincibleFromRespawn();
            }
        }
    }
    
    void onFrame50()
    {
        this.zoomInMc.gotoAndPlay(1);
    }
    
    
    /// <summary>
    /// Destroys the UI before calling callbackOnEnd, and restores hero game-speed handling last.
    /// </summary>
    void onEnd()
    {
        this.destroy();
        if ((this.callbackOnEnd != null))
        {
            this.callbackOnEnd.call();
        }
        this.respectGameSpeed(GameScene.instance.heroManager.actorList, true);
    }
    #region REFRESH
    public override void refresh()
    {
        base.refresh();
        // The square's frame comes from the player's shape. All four icons are hidden, and only
        // the one whose id matches modelPlayer is shown and tinted.
        MetaPlayer mp = PlayerManager.instance.getFromModel(this.modelPlayer);
        this.squareMc.gotoAndStop(mp.metaPlayerInfo.GetShape().frame);
        this.player1Mc.visible = false;
        this.player2Mc.visible = false;
        this.player3Mc.visible = false;
        this.player4Mc.visible = false;
        if (this.modelPlayer.id == ModelPlayerEnum.PLAYER_1.id)
        {
            this.player1Mc.visible = true;
            Utils.setColorUnity(this.player1Mc.firstChild, this.modelPlayer.color);
        }
        if (this.modelPlayer.id == ModelPlayerEnum.PLAYER_2.id)
        {
            this.player2Mc.visible = true;
            Utils.setColorUnity(this.player2Mc.firstChild, this.modelPlayer.color);
        }
        if (this.modelPlayer.id == ModelPlayerEnum.PLAYER_3.id)
        {
            this.player3Mc.visible = true;
            Utils.setColorUnity(this.player3Mc.firstChild, this.modelPlayer.color);
        }
        if (this.modelPlayer.id == ModelPlayerEnum.PLAYER_4.id)
        {
            this.player4Mc.visible = true;
            Utils.setColorUnity(this.player4Mc.firstChild, this.modelPlayer.color);
        }
        Utils.setColorUnity(this.squareMc.firstChild, this.modelPlayer.color);

    }
    #endregion
    public override void update()
    {
        base.update();
        // With no music component there is nothing to ramp, so the game speed goes straight back
        // to 1 and the UI ends.
        if ((this.music == null))
        {
            this.speedMod = 0f;
            GameSpeed.speed = 1f;
            this.onEnd();
            return;
        }
        if (this.speedMod > 0f)
        {
            // Finishes once playback speed reaches 1, clamping it and the game speed to exactly 1.
            if (this.music.sfxViewDynamic.playbackSpeed >= 1f)
            {
                this.speedMod = 0f;
                this.music.sfxViewDynamic.playbackSpeed = 1f;
                GameSpeed.speed = 1f;
                this.onEnd();
            }
            else
            {
                // The game speed is the square of the music speed, so the game starts slower than
                // the music. For example, after 100 steps of 0.005 the music runs at 0.5 and the
                // game at 0.25; reaching 1 takes about 200 steps.
                float playbackSpeed = this.music.sfxViewDynamic.playbackSpeed + this.speedMod;
                this.music.sfxViewDynamic.playbackSpeed = playbackSpeed;
                GameSpeed.speed = playbackSpeed * playbackSpeed;
            }
        }
    }
}
