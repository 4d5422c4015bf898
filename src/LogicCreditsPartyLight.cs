/*
 * Drives three credits light clips: each starts on a random frame, and on every beat it jumps 28
 * frames ahead and fades out toward white.
 */
using flash.display;

class LogicCreditsPartyLight
{

    FxCreditsParty fxCreditsParty;

    public LogicCreditsPartyLight(FxCreditsParty fxCreditsParty)
    {
        this.fxCreditsParty = fxCreditsParty;
        randomFrame(lightsMc);
        randomFrame(lightsBack1Mc);
        randomFrame(lightsBack2Mc);
    }

    internal void onBeat(ModelSpawn modelSpawn)
    {
        switchLight(lightsMc);
        switchLight(lightsBack1Mc);
        switchLight(lightsBack2Mc);
    }

    private void switchLight(MovieClip mc)
    {
        int frame = mc.currentFrame;
        frame += 28;
        // Wraps past the end: with 56 frames, frame 40 becomes 68 and then 12.
        if (frame > mc.totalFrames)
        {
            frame -= mc.totalFrames;
        }
        mc.gotoAndStop(frame);
        EffectFadeOut.addToActorWithSpecificMc(fxCreditsParty, mc, 28, 0xFFFFFF);
    }


    private void randomFrame(MovieClip mc)
    {
        // For a random value r this picks floor(r*(totalFrames-1)+1); with 56 frames and r = 0.5
        // that is frame 28.
        int frame = MathFlash.floorInt(MathFlash.random() * (mc.totalFrames-1)+1);
        mc.gotoAndStop(frame);
    }

    /// <summary>
    /// Looked up by name on every access.
    /// </summary>
    public MovieClip lightsMc { get { return fxCreditsParty.renderComponent.animView.anim.getChildByName("lightsMc") as MovieClip; } }
    public MovieClip lightsBack1Mc { get { return fxCreditsParty.renderComponent.animView.anim.getChildByName("lightsBack1Mc") as MovieClip; } }
    public MovieClip lightsBack2Mc { get { return fxCreditsParty.renderComponent.animView.anim.getChildByName("lightsBack2Mc") as MovieClip; } }
}
