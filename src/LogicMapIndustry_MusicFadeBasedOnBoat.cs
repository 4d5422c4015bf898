
/// <summary>
/// While boat control is enabled, maps the boat's x into its physics boundaries, inset by 500 on
/// each side, and clamps the result to a 0–1 fraction in prct. For example, with bounds 0..2000 and
/// x = 1000, the fraction is 500/1000 = 0.5. The fraction sets the music volume and starts the
/// music once it is above 0. It also zooms the camera from 1.25 down to 1.0 and scales the cavern
/// light from 1 up to 1.5. The boat is fetched in start, which must run before update.
/// </summary>
public class LogicMapIndustry_MusicFadeBasedOnBoat : ActorComponent
{
    Boat boat;
    LogicMapIndustry_Entry logicMapIndustry_Entry;
    public float prct = 1;

    public LogicMapIndustry_MusicFadeBasedOnBoat(LogicMapIndustry_Entry pLogicMapIndustry_Entry)
    {
        logicMapIndustry_Entry = pLogicMapIndustry_Entry;
    }

    public override void start()
    {
        base.start();
        boat = logicMapIndustry_Entry.introTunnel.boat;
    }

    public override void update()
    {
        base.update();
        checkForMusicFade();
    }

    void checkForMusicFade()
    {
        if (!boat.boatControl.enabled) return;

        float min = boat.boatPhysics.boundariesMin + 500;
        float max = boat.boatPhysics.boundariesMax - 500;
        float delta = max - min;
        float boatPos = boat.px - min;
        prct = boatPos / delta;
        if (prct < 0) prct = 0;
        if (prct > 1) prct = 1;
        if (prct > 0) logicMapIndustry_Entry.logicMusicIndustry.playIfStopped();
        logicMapIndustry_Entry.logicMusicIndustry.setVolume(prct);
        logicMapIndustry_Entry.actorMapLogic.cameraLogic.zoomAt(1.25f - prct * 0.25f);
        logicMapIndustry_Entry.logicMapCavernLight.setScaleWithEase(1f + 0.5f * prct);
    }
}
