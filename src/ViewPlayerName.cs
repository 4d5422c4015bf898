/// <summary>
/// Shows a player's name on a clip whose frame is chosen by the player's id. refresh moves to that
/// frame, builds it, then writes name into the nameTxt field inside the frame's first child. It
/// uses the full font set, and refreshes the font, only when the name has no foreign characters;
/// otherwise it falls back to the default picking.
/// </summary>
public class ViewPlayerName : ViewBase {

    public  ModelPlayer modelPlayer = ModelPlayerEnum.NULL;
    public string name = string.Empty;

    public ViewPlayerName(Actor screen, MovieClip playerNameMc) : base(screen, playerNameMc) {
    }

    public override void refresh() {
        base.refresh();
        visualMc.gotoAndStop(modelPlayer.playerId);
        // Runs right after gotoAndStop and before nameTxt is read, since the text field is looked
        // up inside the new frame's content.
        visualMc.ConstructFrame();
        if (FlashUtils.checkIfStringHasForeignCharacters(name) == false)
        {
            nameTxt.setFontPicking(FontPick.ALL);
            nameTxt.refreshFont();
        }
        else
        {
            nameTxt.setFontPicking(FontPick.DEFAULT);
        }
        nameTxt.text = name;
     

    }

    public MovieClip getFirstChild() {
        return (MovieClip)visual.getChildAt(0);
    }

    public TextField nameTxt {
        get {
            return (TextField)getFirstChild().getChildByName("nameTxt");
        }
    }

}
