/*
 * A card for one story checkpoint, showing song, artist and album text plus an album icon. refresh
 * shows the details only when a song is set and unlocked in the NORMAL-difficulty arcade progress;
 * otherwise the texts read "???" and the icon is hidden. The icon is a FlashAnimationView inside
 * albumContainerMc, stopped on the album's icon frame. SetSong only stores the song, so the caller
 * must run refresh afterwards to update the display.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;
public class ViewSongInfo : ViewBase { FlashAnimationView animView; ModelStoryCheckpoint modelSong;


public ViewSongInfo(Actor pActor, DisplayObjectContainer pVisual) : base(pActor, pVisual) {
	animView = new FlashAnimationView(albumContainerMc);
	animView.setAnim(ModelFlashAnimationEnum. FX_ALL_ALBUM);
	 // These text options are set once here, not on each refresh.
	 Song_Txt.PATCH_forceSingleLine = false;
	 Artist_Txt.PATCH_forceSingleLine = false;
	 Artist_Txt.PATCH_forceAligmnent = true;
	 Artist_Txt.PATCH_forceAligmnentOptions = TMPro.TextAlignmentOptions.Top;
	}

	/// <summary>
	/// The album animation view is destroyed after the base view.
	/// </summary>
	public override void destroy() { base.destroy();
	animView.destroy();
	}

	public void SetSong(ModelStoryCheckpoint iModelSong){
	modelSong= iModelSong;

	}
	public void animNew() {
		EffectKickBackUI.addToActor(actor, visual, 0, -5);
		EffectShakeRotateUI.addToActor(actor, albumContainerMc, 15);
	}

	public MovieClip albumContainerMc {
		get {
			return (MovieClip)visual.getChildByName("albumContainerMc");
		}
	}
	public TextField Song_Txt{
		get {
			return (TextField)visual.getChildByName("Song_Txt");
		}
	}
	public TextField Artist_Txt{
		get {
			return (TextField)visual.getChildByName("Artist_Txt");
		}
	}
	public TextField Album_Txt{
		get {
			return (TextField)visual.getChildByName("Album_Txt");
		}
	}
	public TextField AUTO_BY_0{
		get {
			return (TextField)visual.getChildByName("AUTO_BY_0");
		}
	}

	public override void refresh() {
		base.refresh();
		if (modelSong == null|| modelSong.isNull) {
			refreshNull();
			return;
		}

		// Unlock state always comes from NORMAL difficulty, whatever difficulty is being played.
		MetaArcadeSongProgress song =  MetaGameProgress.instance.metaArcadeProgress.getFromDiff(ModelGameDifficultyEnum.NORMAL).getSongProgressFromOnModel(modelSong);
		if (!song.isUnlocked()) {
			refreshNull();
			return;
		}

		Song_Txt.text = modelSong.name;
		Artist_Txt.text = modelSong.artist;
		Album_Txt.text = modelSong.modelAlbum.name;
		
		Song_Txt.setFontPicking(FontPick.NORMAL_CUSTOM_SPACING);
		Artist_Txt.setFontPicking(FontPick.NORMAL_CUSTOM_SPACING);
		Album_Txt.setFontPicking(FontPick.NORMAL_CUSTOM_SPACING);
		// AUTO_BY_0 gets only the font setting; its text is never changed here.
		AUTO_BY_0.setFontPicking(FontPick.NORMAL_CUSTOM_SPACING);
		refreshFrameOfAlbum();
	}

	/// <summary>
	/// The placeholder texts are set before the animation check, so they show even without an icon.
	/// </summary>
	void refreshNull() {
		Song_Txt.text = "???";
		Artist_Txt.text = "???";
		Album_Txt.text = "???";
		if (animView.anim == null) {
			return;
		}
		animView.anim.visible = false;
	}

	void refreshFrameOfAlbum() {
		if (animView.anim == null) {
			return;
		}
		animView.anim.gotoAndStop(modelSong.modelAlbum.icon);
		animView.anim.visible = true;
	}


}
