/// <summary>
/// Manages the details shown for a song node: an info box, a node-opening effect and a preview
/// sound. placeOnNode positions both visuals. showLevel turns on each part only if the song allows
/// it in story. hide and onEnterLevel turn them off with different fade lengths.
/// LogicMapPreviewEffect plays the preview and forwards its beat callbacks to the opening effect's
/// beat logic.
/// </summary>
public class LogicMapLevelDetails
{
    public FxMapLevelDetails mapFxLevelDetails;
    public FxNodeOpening fxNodeOpening;
    LogicMap logicMap;
    LogicMapPreviewEffect logicMapPreviewSfx;	
    public LogicMapLevelDetails(LogicMap pLogicMap)
	{
        this.logicMap = pLogicMap;
        this.mapFxLevelDetails = new FxMapLevelDetails();
        this.fxNodeOpening = new FxNodeOpening(logicMap);
        // The preview is attached as a component of the opening effect and capped at half volume.
        logicMapPreviewSfx = fxNodeOpening.addComponent(new LogicMapPreviewEffect(this)) as LogicMapPreviewEffect;
        logicMapPreviewSfx.maxVolume = 0.5f;

	}



	internal void disable() {
        this.mapFxLevelDetails.viewLevelDetails.quickHide();
        // Disabling the preview makes canPlayMusic refuse every later preview until it is
        // re-enabled.
        logicMapPreviewSfx.enabled = false;

	}

	public void placeOnNode(MetaMapNode node, int yOffset) {
        this.mapFxLevelDetails.px = node.x;
        // Only the info box takes the y offset; the opening effect sits exactly on the node.
        this.mapFxLevelDetails.py = node.y + yOffset;
        fxNodeOpening.px = node.x;
        fxNodeOpening.py = node.y;

	}

    public void showLevel(MetaSongProgress metaLevelProgress)
    {
        // Each part is checked on its own, so a song can show any mix of box, opening and preview.
        if (metaLevelProgress.modelSong.canShowInfoBoxInStory())
        {
            this.mapFxLevelDetails.viewLevelDetails.metaLevelProgress = metaLevelProgress;
            this.mapFxLevelDetails.viewLevelDetails.show(true);
        }

        if (metaLevelProgress.modelSong.canShowNodeOpeningInStory())
        {
            fxNodeOpening.metaLevelProgress = metaLevelProgress;
            fxNodeOpening.show(true, false);
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_MAP_NODE_OPEN);
        }

        if (metaLevelProgress.modelSong.canHearPreviewSoundInStory())
        {
            logicMapPreviewSfx.playForLevelProgress(metaLevelProgress);
        }
    }
    internal void hide()
    {
        this.mapFxLevelDetails.viewLevelDetails.show(false);
        fxNodeOpening.show(false, false);
        // The preview fades over 30 on hide and over 120 on entering a level; entering also passes
        // true as the opening effect's second argument.
        logicMapPreviewSfx.fadeToStop(30);
    }

    internal void onEnterLevel()
    {
        this.mapFxLevelDetails.viewLevelDetails.show(false);
        fxNodeOpening.show(false, true);
        logicMapPreviewSfx.fadeToStop(120);
    }
}
/// <summary>
/// Song preview player whose beat events drive the opening effect.
/// </summary>
internal class LogicMapPreviewEffect : LogicSpawnCreatorPreview
{
    public MetaSongProgress metaLevelProgress;
    public LogicMapLevelDetails logicMapDetails;
    public LogicMapPreviewEffect(LogicMapLevelDetails pLogicMapDetails)
    {
        this.logicMapDetails = pLogicMapDetails;
        // The big, medium and small beat callbacks are forwarded to the matching beat methods of
        // the opening effect's logicBeatEffect.
        callbackOnBig = new Callback(onBig);
        callbackOnMedium = new Callback(onMedium);
        callbackOnSmall = new Callback(onSmall);
    }

    public void playForLevelProgress(MetaSongProgress pMetaLevelProgress)
    {
        // The progress is stored even when playback is refused, so it stays set for the next
        // canPlayMusic check.
        metaLevelProgress = pMetaLevelProgress;
        playPreview();
    }

    private void playPreview()
    {
        // Playback is skipped when the component is disabled, no progress is set, or the level is
        // secret.
        if (canPlayMusic() == false)
            return;
        play(metaLevelProgress.modelSong);
    }
    private bool canPlayMusic()
    {
        if (enabled == false)
            return false;

        if (metaLevelProgress == null)
            return false;
        if (metaLevelProgress.isSecret())
        {
            return false;
        }
        return true;
    }

    void onBig()
    {
        this.logicMapDetails.fxNodeOpening.logicBeatEffect.onBeatBig();
    }

    void onMedium()
    {
        this.logicMapDetails.fxNodeOpening.logicBeatEffect.onBeatMedium();
    }

    void onSmall()
    {
        this.logicMapDetails.fxNodeOpening.logicBeatEffect.onBeatSmall();
    }
}
