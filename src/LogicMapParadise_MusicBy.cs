/*
 * Shows a rotating artist credit built from every story checkpoint. Empty and missing-song artists
 * are skipped, one soundtrack gets a fixed label, and names are upper-cased and deduplicated. Each
 * switchAndDance advances the index with wrap-around, replays fade, scale and kick effects, and
 * writes the name. The clip stays hidden until startDance.
 */
using System;

public class LogicMapParadise_MusicBy : ActorComponent
{
    private MovieClip anim;
    private LogicMapParadise logicMapParadise;
    private VectorFlash<string> list;
    private int index = 0;

    public LogicMapParadise_MusicBy(LogicMapParadise pLogicMapParadise, MovieClip pAnim)
    {
        logicMapParadise = pLogicMapParadise;
        anim = pAnim;
        anim.visible = false;
        feedFromModelMusic();
        // Writes entry 0 at construction, so the list must not be empty.
        refresh();
    } 

    private void feedFromModelMusic()
    {
        list = new VectorFlash<string>();
        for (int i = 0; i < ModelStoryCheckpointEnum.ALL.length; i++)
        {
            ModelStoryCheckpoint check = ModelStoryCheckpointEnum.getFromIndex(i);
            if (check.artist == string.Empty) continue;
            if (check.artist == ModelSoundTrackEnum.MISSING_SONG.artist) continue;

            // This soundtrack is credited with a fixed label instead of its artist field.
            if (check.modelSoundTrack.isEquals(ModelSoundTrackEnum.COOL_FRIENDS))
            {
                list.addIfNotIn("NORTHWIND ECHO");
            } else {
                // Upper-casing before addIfNotIn collapses artists that differ only in letter case
                // into one entry.
                list.addIfNotIn(check.artist.ToUpper());
            }
        }
    }

    public void startDance()
    {
        anim.visible = true;
    }

    public void switchNextArtist()
    {
        index++;
        // Wraps around: with three names the index goes 1, 2, 0.
        if (index >= list.length) index = 0;
    }

    public void switchAndDance()
    {
        switchNextArtist();
        EffectFadeOut.addToActorWithSpecificMc(this.actor, artistMc, 10, 0xffffff);
        EffectScaleBackTo1.addToActorWithSpecificMc(this.actor, artistMc, 1.2f, 1.2f);
        EffectKickBackUI.addToActor(this.actor,this.anim,0,-10);
        refresh();
    }

    public override void refresh()
    {
        base.refresh();

        txt.text = list[index];
        // Alignment and font are forced on every refresh, not only once.
        txt.PATCH_forceAligmnent = true;
        txt.PATCH_forceAligmnentOptions = TMPro.TextAlignmentOptions.Top;
        txt.setFontPicking(FontPick.FORCE_DEFAULT);
    }

    MovieClip artistMc{ get { return anim.getChildByName("artistMc") as MovieClip; } }
    TextField txt { get { return artistMc.getChildByName("txt") as TextField; } }
}
