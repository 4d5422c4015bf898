/// <summary>
/// While map navigation is enabled, each update turns the hero's y into a factor prct from 0 to 1,
/// which sets the ambience volume and the camera zoom. The hero is fetched in start, so start must
/// run before update.
/// </summary>
public class LogicMapCavernMusicFade : ActorComponent
{
	private Hero hero;
	private LogicMapCavern logicMap;
	public float prct = 1f;
	public LogicMapCavernMusicFade(LogicMapCavern pLogicMap)
	{
		this.logicMap = pLogicMap;
	}
	public override void start()
	{
		base.start();
		this.hero = this.logicMap.actorMapLogic.heroCursor;
	}
	public override void update()
	{
		base.update();
		this.checkForMusicFade();
	}
	private void checkForMusicFade()
	{
		if (!this.logicMap.logicNavigateInMap.enabled)
		{
			return;
		}
		int minY = 0;
		int maxY = 2200;
		int rangeY = maxY - minY;
		float offsetY = this.hero.py - minY;
		// Hero at y 550 gives 1 - 550/2200 = 0.75, so volume 0.75 and zoom 1.25 - 0.1875 = 1.0625;
		// y of 0 or less gives zoom 1, and 2200 or more gives 1.25.
		this.prct = 1f - offsetY / rangeY;
		if (this.prct < 0f)
		{
			this.prct = 0f;
		}
		if (this.prct > 1f)
		{
			this.prct = 1f;
		}
		if (this.prct > 0f)
		{
			this.logicMap.logicMusic.logicMusicAmbience.playIfStopped();
		}
		this.logicMap.logicMusic.logicMusicAmbience.setVolume(this.prct);
		this.logicMap.actorMapLogic.cameraLogic.zoomAt(1.25f - this.prct * 0.25f);
	}
}
