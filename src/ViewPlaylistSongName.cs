/// <summary>
/// Shows a soundtrack's artist and name. The caller sets modelSong and calls refresh, and the whole
/// clip stays hidden while modelSong is the null model.
/// </summary>
internal class ViewPlaylistSongName : ViewBase {

    internal ModelSoundTrack modelSong = ModelSoundTrackEnum.NULL;

    public ViewPlaylistSongName(Actor pActor, DisplayObject pVisual) : base(pActor, pVisual) {
    }

    public override void refresh()
    {
        base.refresh();
        artistTxt.text = modelSong.artist;
        longSongTxt.text = modelSong.name;
        smallSongTxt.text = modelSong.name;

        // Names shorter than 20 characters use the small field and longer ones the long field,
        // e.g. 19 characters shows smallSongTxt and 20 shows longSongTxt; both fields still
        // receive the text.
        smallSongTxt.visible = modelSong.name.Length < 20;
        longSongTxt.visible = !smallSongTxt.visible;

        longSongTxt.setFontPicking(FontPick.STRICT);
        smallSongTxt.setFontPicking(FontPick.STRICT);
        artistTxt.setFontPicking(FontPick.STRICT);


        visual.visible = (modelSong.isNull == false);
    }

    public TextField artistTxt {
        get {
            return visual.getChildByName("artistTxt") as TextField;
        }
    }

    public TextField smallSongTxt {
        get {
            return visual.getChildByName("smallSongTxt") as TextField;
        }
    }

    public TextField longSongTxt {
        get {
            return visual.getChildByName("longSongTxt") as TextField;
        }
    }

}
