/*
 * Shows the main menu progress animation and makes it react to the music beat. The animation is
 * picked by whether the exit button shows, and a LogicGotoFrame jumps to a frame derived from meta
 * progress. animBeat pulses the logo through ViewLogoDance and kicks each child of the animation
 * after its own random delay, with a strength scaled by party level and current music volume.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class ViewMainMenuProgress : ViewBase {
    public FlashAnimationView animView;
    private LogicGotoFrame logicGoto;
    private ViewLogoDance viewLogoDance;
    private UI_MainMenu02 ui;

    public ViewMainMenuProgress(UI_MainMenu02 pActor, DisplayObject pVisual)
	: base(pActor, pVisual) {
		this.ui = pActor;
		this.animView = new FlashAnimationView(visualMc);
        this.animView.setAnim(getAnimToShow());
        this.animView.gotoAndStop(1);


        // Jumps straight to the progress frame instead of playing up to it.
        this.logicGoto = new LogicGotoFrame(getFrameOfProgress(), this.animView.anim);
        this.logicGoto.quickGoto();
        actor.addComponent(this.logicGoto);
        this.viewLogoDance = new ViewLogoDance(pActor, logoBeatMc);

		// The DJ view is created only when meta progress allows it and is not kept here.
		if (MetaGameProgress.instance.metaMainMenuProgress.canShowDJ()) {
			new ViewMainMenuProgressDJ(this.actor, djContainerMc);
		}
    }

	private ModelFlashAnimation getAnimToShow () {
		if (this.ui.isShowingExitBtn ()) {
			return ModelFlashAnimationEnum.FX_MAINMENU_PROGRESS_WITH_EXIT;
		} else {
			return ModelFlashAnimationEnum.FX_MAINMENU_PROGRESS;
		}
	}

    public void recurStop() {
        this.animView.recurStop(this.animView.anim);
    }

    public void recurPlay() {
        this.animView.recurPlay(this.animView.anim);
    }

    public override void destroy() {
        base.destroy();
        this.animView.destroy();
    }

    /// <summary>
    /// Frame 1 unless meta progress says to show progress; a stored frame of 1 or less becomes 15,
    /// e.g. 1 gives 15 while 40 stays 40.
    /// </summary>
    public int getFrameOfProgress() {
        if (!MetaGameProgress.instance.metaMainMenuProgress.shouldShowAfter()) {
            return 1;
        }
        int n = MetaGameProgress.instance.metaRewardAnimation.getMainMenuProgressFrame();
        if (n <= 1) {
            n = 15;
        }
        return n;
    }

    public void animTo(int frame) {
        this.logicGoto.frame = getFrameOfProgress();
    }

    public void animBeat() {
        this.viewLogoDance.beat();
        this.kickbackAllChildren(this.animView.anim);
    }

    private void kickbackAllChildren(MovieClip mc) {
        for (int i = 0; i < mc.numChildren; i++) {
            // Each child gets its own wait callback with a random delay, so the kicks are
            // staggered.
            CallbackWaitEffect.addWaitCallbackToActor(actor, new Callback<DisplayObject>(kickChild, mc.getChildAt(i)), MathFlash.random() * 7 + 1);
        }
    }

    private void kickChild(DisplayObject mc) {
        // Negative strength pushes up by party level times music volume, e.g. level 4 at volume
        // 0.5 gives -2; with no dynamic music view the volume is 0 and so is the kick.
        float strength = MetaGameProgress.instance.metaRewardAnimation.lastPartyLevel * -1;
        strength *= getVolumeOfMusic();
        EffectKickBackUI.addToActor(actor, mc, 0, strength);
    }

    private float getVolumeOfMusic() {
        if (JukeBox.currentMusicComponent == null)
            return 0;
        if (JukeBox.currentMusicComponent.sfxViewDynamic == null)
            return 0;
        return JukeBox.currentMusicComponent.sfxViewDynamic.volume;
    }

    /// <summary>
    /// Sets the player icon child to the given frame and starts mc at a random frame, e.g. 10 total
    /// frames and random 0.5 give floor(4.5)+1 = 5.
    /// </summary>
    private void initHeroDance(MovieClip mc, int frame) {
        getMovieClip(mc).gotoAndStop(frame);
        mc.gotoAndPlay(MathFlash.floorInt(MathFlash.random() * (mc.totalFrames - 1)) + 1);
    }

    public MovieClip getMovieClip(MovieClip mc) {
        return mc.getChildByName("playerIconMc") as MovieClip;
    }

    public MovieClip djContainerMc {
        get { return (MovieClip)animView.anim.getChildByName("djContainerMc"); }
    }

    public MovieClip logoMc {
        get { return (MovieClip)animView.anim.getChildByName("logoMc"); }
    }

    public MovieClip logoBeatMc {
        get { return (MovieClip)logoMc.getChildByName("logoBeatMc"); }
    }

    internal void prepareBossLightningSound(Callback pAfterThunder)
    {
        // Lightning sounds are tied to three frames of the progress clip, and pAfterThunder runs
        // at frame 900, after the last one.
        LogicCallbackOnFrame.addSoundCallback(actor, ModelSoundEnum.SFX_HEX_GENERIC_LIGHTNING, 832, this.logicGoto.visualMc);
        LogicCallbackOnFrame.addSoundCallback(actor, ModelSoundEnum.SFX_HEX_GENERIC_LIGHTNING, 857, this.logicGoto.visualMc);
        LogicCallbackOnFrame.addSoundCallback(actor, ModelSoundEnum.SFX_HEX_GENERIC_LIGHTNING, 880, this.logicGoto.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(actor, pAfterThunder, 900, this.logicGoto.visualMc);
    }
}
